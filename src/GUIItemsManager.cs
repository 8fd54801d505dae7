using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting
}

/// <summary>
/// Base of a screen. Init starts the entry animations of the screen's items; the screen is Settled
/// once they end. ExitScreen plays the exit animations, then the screen goes.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;

	public void Init()
	{
		_screenManager = transform.parent.GetComponent<ScreenManager>();
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(PlayAnimations(true));
	}

	/// <summary>Called by the ScreenManager when it closes this screen or loads another one.</summary>
	public void ExitScreen()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			return;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		StartCoroutine(PlayAnimations(false));
	}

	IEnumerator PlayAnimations(bool bEntry)
	{
		List<MenuItemAnim> anims = new List<MenuItemAnim>();
		for (int i = 0; i < transform.GetChildCount(); i++)
		{
			MenuItemAnim anim = bEntry ? (MenuItemAnim)transform.GetChild(i).GetComponent<MenuItemEntryAnim>() : transform.GetChild(i).GetComponent<MenuItemExitAnim>();
			if (anim != null && anim.gameObject.activeInHierarchy)
			{
				anim.Play();
				anims.Add(anim);
			}
		}
		yield return null;
		while (anims.Exists(a => a != null && a.gameObject.activeInHierarchy && a.IsPlaying()))
		{
			yield return null;
		}
		if (!bEntry)
		{
			OnExitAnimationCompleted();
			Destroy(gameObject);
			_screenManager.OnScreenExited();
		}
		else if (meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			_screenManager._entryanimationComplete = true;
			OnEntryAnimationCompleted();
		}
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}
}
