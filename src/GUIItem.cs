using UnityEngine;

/// <summary>
/// A tappable GUIText or GUITexture item of a screen. A tap hands the item to its screen's
/// OnSelectedEvent.
/// </summary>
public class GUIItem : MonoBehaviour
{
	protected bool mbDisabled;

	void OnMouseUpAsButton()
	{
		if (!mbDisabled)
		{
			transform.parent.GetComponent<GUIItemsManager>().OnSelectedEvent(this);
		}
	}
}
