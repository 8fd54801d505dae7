using UnityEngine;

/// <summary>
/// BetGame's stake slider. While shown it draws a slider over 0..10 and hands each new value to
/// BetGame.UpdateText with its own name.
/// </summary>
public class GUIProgressBar : MonoBehaviour
{
	public Rect _rect = new Rect(300, 400, 420, 30);
	private float mfValue;
	private bool mbShowGUI;

	public void ShowGUI()
	{
		mbShowGUI = true;
	}

	public void DisableGUI()
	{
		mbShowGUI = false;
	}

	void OnGUI()
	{
		if (mbShowGUI)
		{
			float fValue = GUI.HorizontalSlider(_rect, mfValue, 0f, 10f);
			if (fValue != mfValue)
			{
				mfValue = fValue;
				transform.parent.GetComponent<BetGame>().UpdateText(mfValue, name);
			}
		}
	}
}
