/*
 * Drives one tween per component. Begin stores the kind, the two end vectors, the timing and the
 * looping. Each frame, Update skips the delay, places the played time within the current cycle,
 * and Apply lerps onto rotation, local scale or, for a fade, the alpha of the GUIText (else the
 * GUITexture) from x. After the last cycle it applies the end value and destroys itself.
 */
using UnityEngine;

/// <summary>
/// One tween started by Animations: rotation, scale or the alpha of a GUIText/GUITexture.
/// </summary>
public class AnimationTween : MonoBehaviour
{
	public enum eKind { Rotate, Scale, Fade }

	private eKind meKind;
	private Vector3 mFrom, mTo;
	private float mfTime, mfDelay, mfElapsed;
	private int miLoops;
	private bool mbPingPong;

	public void Begin(eKind kind, Vector3 from, Vector3 to, float time, float delay, int loops, bool bPingPong)
	{
		meKind = kind;
		mFrom = from;
		mTo = to;
		mfTime = time;
		mfDelay = delay;
		miLoops = loops;
		mbPingPong = bPingPong;
	}

	void Update()
	{
		mfElapsed += Time.deltaTime;
		float fPlayed = mfElapsed - mfDelay;
		if (fPlayed < 0)
		{
			return;
		}
		float fCycle = mbPingPong ? 2 * mfTime : mfTime;
		int iCycle = (int)(fPlayed / fCycle);
		float fInCycle = fPlayed - iCycle * fCycle;
		// With loops 0 it ends once played time reaches one full cycle; a negative count never
		// ends.
		if (miLoops >= 0 && iCycle > miLoops)
		{
			Apply(mbPingPong ? 0f : 1f);
			Destroy(this);
			return;
		}
		// Example: time 1 with ping-pong gives a cycle of 2; at 1.5 played, fInCycle 1.5 exceeds
		// 1, so (2 - 1.5) / 1 = 0.5, halfway back.
		Apply(fInCycle > mfTime ? (fCycle - fInCycle) / mfTime : fInCycle / mfTime);
	}

	void Apply(float fDone)
	{
		Vector3 value = Vector3.Lerp(mFrom, mTo, fDone);
		if (meKind == eKind.Rotate)
		{
			transform.eulerAngles = value;
		}
		else if (meKind == eKind.Scale)
		{
			transform.localScale = value;
		}
		else
		{
			GUIElement element = guiText != null ? (GUIElement)guiText : guiTexture;
			element.color = new Color(element.color.r, element.color.g, element.color.b, value.x);
		}
	}
}
