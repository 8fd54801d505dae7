using UnityEngine;

/// <summary>
/// Moves an item to _EndPos and scales it from _StartScale to _EndScale over _fTime of game time.
/// The move starts from wherever the item stands when the animation first runs.
/// </summary>
public class MenuItemAnim : MonoBehaviour
{
	public Vector3 _EndPos;
	public Vector3 _StartScale = Vector3.one;
	public Vector3 _EndScale = Vector3.one;
	// Longer than the 0.3 s after which the main menu's BetBtn calls DestroyRing, so the menu
	// is still there for that call when its exit animation ends.
	public float _fTime = 0.4f;
	private Vector3 mStartPos;
	private float mfElapsed = -1f;
	private bool mbPlaying;

	public void Play()
	{
		mbPlaying = true;
		mfElapsed = -1f;
	}

	public bool IsPlaying()
	{
		return mbPlaying;
	}

	void Update()
	{
		if (!mbPlaying)
		{
			return;
		}
		if (mfElapsed < 0)
		{
			mStartPos = transform.position;
			mfElapsed = 0;
		}
		mfElapsed += Time.deltaTime;
		float fDone = Mathf.Clamp01(mfElapsed / _fTime);
		transform.position = Vector3.Lerp(mStartPos, _EndPos, fDone);
		transform.localScale = Vector3.Lerp(_StartScale, _EndScale, fDone);
		mbPlaying = fDone < 1;
	}
}
