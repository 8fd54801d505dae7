using UnityEngine;

/// <summary>
/// The animation an item plays as its screen goes.
/// </summary>
public class MenuItemExitAnim : MenuItemAnim
{
}
