/*
 * Turns its target's Euler angles from their value when the action begins to the given angles over
 * the set time.
 */
using UnityEngine;

public class CRotateTo : CActionInterval
{
	public void actionWith(GameObject target, Vector3 angles, float time)
	{
		Setup(target, angles, time);
	}

	protected override Vector3 GetValue()
	{
		return mTarget.transform.eulerAngles;
	}

	protected override void SetValue(Vector3 value)
	{
		mTarget.transform.eulerAngles = value;
	}
}
