/*
 * Plays the game's audio and forwards ad and score requests to the platform through
 * ExternalInterfaceHandler. Background music starts on Start, and effects are picked from
 * _EffectClips by name. Both ad requests are skipped once the AdsRemoved flag in PlayerPrefs is 1.
 */
using UnityEngine;

/// <summary>
/// The scene object "GameManager": background music and sound effects, ads (none once they are
/// removed) and score submission.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int _CountForAdsToComeonGamePlay = 3;
	public AudioSource _BgSound;
	public AudioSource _EffectSound;
	/// <summary>Effect clips, found by name: Shutter, Shaker, DiceRoll, Collect, Warning, FreeRoll, Farkle, Combo.</summary>
	public AudioClip[] _EffectClips;

	void Start()
	{
		_BgSound.Play();
	}

	public void PlayShutterSound()
	{
		PlayEffectSound("Shutter");
	}

	public void PlayEffectSound(string sName)
	{
		// Every clip with a matching name plays, so a duplicate name plays twice and an unknown
		// name plays nothing.
		foreach (AudioClip clip in _EffectClips)
		{
			if (clip.name == sName)
			{
				_EffectSound.PlayOneShot(clip);
			}
		}
	}

	public void PauseBgSound()
	{
		_BgSound.Pause();
	}

	public void Mute()
	{
		_BgSound.mute = _EffectSound.mute = true;
	}

	public void UnMute()
	{
		_BgSound.mute = _EffectSound.mute = false;
		// Restarts music that PauseBgSound left stopped.
		if (!_BgSound.isPlaying)
		{
			_BgSound.Play();
		}
	}

	public void ShowFullScreenAd()
	{
		if (!IsAdsRemoved())
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
		}
	}

	public void ShowBottomBannerAd()
	{
		if (!IsAdsRemoved())
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
		}
	}

	public void HideBannerAd()
	{
		// Sent whatever the AdsRemoved flag says, so a banner shown earlier is still hidden.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
	}

	public bool IsAdsRemoved()
	{
		// Any saved value other than 1, including the missing key's default 0, means ads still
		// show.
		return PlayerPrefs.GetInt("AdsRemoved", 0) == 1;
	}

	public void SetIsAdsRemoved()
	{
		PlayerPrefs.SetInt("AdsRemoved", 1);
	}

	public void SubmitScoreToGameCentre(int iScore)
	{
		// The score travels as its decimal text in the request's ID.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Submit_Score, iScore.ToString(), null);
	}
}
