using UnityEngine;

/// <summary>
/// The animation an item plays as its screen opens.
/// </summary>
public class MenuItemEntryAnim : MenuItemAnim
{
}
