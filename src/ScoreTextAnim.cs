using UnityEngine;

/// <summary>
/// The floating score of a banked round: it moves onto the total score, which then shows the new
/// total, and goes.
/// </summary>
public class ScoreTextAnim : MonoBehaviour
{
	public float _fTime = 0.5f;
	private float mfElapsed;
	private Vector3 mStartPos;
	private GameObject mPlayArea;

	void Start()
	{
		mPlayArea = GameObject.Find(DataHandler.GetPlayAreaName());
		mStartPos = transform.position;
	}

	void Update()
	{
		mfElapsed += Time.deltaTime;
		float fDone = Mathf.Clamp01(mfElapsed / _fTime);
		transform.position = Vector3.Lerp(mStartPos, mPlayArea.transform.FindChild("TotalScore").position, fDone);
		if (fDone >= 1)
		{
			mPlayArea.GetComponent<IPlayArea>().SetTotalScoreText();
			Destroy(gameObject);
		}
	}
}
