using UnityEngine;

/// <summary>
/// Shows one screen at a time. LoadScreen lets the current screen exit, then opens the screen
/// prefab of that name; closeScreenManager lets it exit, then removes the manager. A popup manager
/// prefab may hold its first screen in _GUIItmManagerArr[0].
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GUIItemsManager[] _GUIItmManagerArr = new GUIItemsManager[1];
	public bool _entryanimationComplete;
	private string msNextScreen;
	private bool mbClosing;

	public void LoadScreen(string sScreen)
	{
		_entryanimationComplete = false;
		msNextScreen = sScreen;
		if (_GUIItmManagerArr[0] != null)
		{
			_GUIItmManagerArr[0].ExitScreen();
		}
		else
		{
			OnScreenExited();
		}
	}

	public void closeScreenManager()
	{
		mbClosing = true;
		LoadScreen(null);
	}

	public void OnScreenExited()
	{
		if (mbClosing)
		{
			Destroy(gameObject);
		}
		else if (msNextScreen != null)
		{
			GameObject screen = (GameObject)Instantiate(Resources.Load(msNextScreen));
			screen.transform.parent = transform;
			_GUIItmManagerArr[0] = screen.GetComponent<GUIItemsManager>();
			msNextScreen = null;
		}
	}
}
