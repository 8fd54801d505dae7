using UnityEngine;

public enum _EaseType
{
	linear
}

/// <summary>
/// Tweens over game time: each call adds an AnimationTween to the object. loops is the number of
/// repeats after the first play (-1 repeats for ever); bPingPong plays back to the start each time.
/// </summary>
public static class Animations
{
	public static void Rotate(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType ease, int loops, bool bPingPong)
	{
		obj.AddComponent<AnimationTween>().Begin(AnimationTween.eKind.Rotate, from, to, time, delay, loops, bPingPong);
	}

	public static void Scale(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType ease, int loops, bool bPingPong, GameObject onCompleteTarget, string onComplete, object onCompleteParams)
	{
		obj.AddComponent<AnimationTween>().Begin(AnimationTween.eKind.Scale, from, to, time, delay, loops, bPingPong);
	}

	public static void Fade(GameObject obj, float from, float to, float time, float delay)
	{
		obj.AddComponent<AnimationTween>().Begin(AnimationTween.eKind.Fade, new Vector3(from, 0, 0), new Vector3(to, 0, 0), time, delay, 0, false);
	}
}
