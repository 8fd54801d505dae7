using UnityEngine;

/// <summary>
/// A button item: while disabled it ignores taps and shows _texDisabledState.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture _texNormalState;
	public Texture _texDisabledState;

	public void setDisabled(bool bDisabled)
	{
		mbDisabled = bDisabled;
		if (guiTexture != null)
		{
			guiTexture.texture = bDisabled ? _texDisabledState : _texNormalState;
		}
	}

	public bool IsDisabled()
	{
		return mbDisabled;
	}
}
