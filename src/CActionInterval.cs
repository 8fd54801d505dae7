using UnityEngine;

/// <summary>
/// An action that takes a value of its target from where it stands to an end value over a time.
/// </summary>
public class CActionInterval : CAction
{
	protected GameObject mTarget;
	private Vector3 mStart;
	private Vector3 mEnd;
	private float mfTime;
	private float mfElapsed;

	protected void Setup(GameObject target, Vector3 end, float time)
	{
		mTarget = target;
		mEnd = end;
		mfTime = time;
	}

	public override void Begin()
	{
		mStart = GetValue();
		mfElapsed = 0;
	}

	public override bool Tick(float fDelta)
	{
		mfElapsed += fDelta;
		float fDone = mfTime > 0 ? Mathf.Clamp01(mfElapsed / mfTime) : 1;
		SetValue(Vector3.Lerp(mStart, mEnd, fDone));
		return fDone >= 1;
	}

	protected virtual Vector3 GetValue()
	{
		return Vector3.zero;
	}

	protected virtual void SetValue(Vector3 value)
	{
	}
}
