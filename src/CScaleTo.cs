/*
 * Scales its target's local x and y to the given size over time; the end z is the local z read
 * when actionWith runs.
 */
using UnityEngine;

public class CScaleTo : CActionInterval
{
	public void actionWith(GameObject target, Vector2 scale, float time)
	{
		Setup(target, new Vector3(scale.x, scale.y, target.transform.localScale.z), time);
	}

	protected override Vector3 GetValue()
	{
		return mTarget.transform.localScale;
	}

	protected override void SetValue(Vector3 value)
	{
		mTarget.transform.localScale = value;
	}
}
