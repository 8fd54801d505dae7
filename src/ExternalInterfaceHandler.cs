using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	ApplicationQuit,
	Show_Achievement,
	Show_Score,
	Submit_Score,
	Unlock_Achievement,
	InAppNonConsumable,
	InAppConsumable
}

/// <summary>
/// Hands the game's requests to the phone's platform (ads, billing, achievements, leaderboard)
/// and the platform's answer back to the caller.
/// </summary>
public class ExternalInterfaceHandler
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

	private static ExternalInterfaceHandler mInstance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new ExternalInterfaceHandler();
			}
			return mInstance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE requestType, string requestedID, ReceivedCallBack callBack)
	{
		string result = PhonePlatform.Request(requestType.ToString(), requestedID);
		if (requestType == eEXTERNAL_REQ_TYPE.ApplicationQuit)
		{
			Application.Quit();
		}
		if (callBack != null)
		{
			callBack(requestType, requestedID, result);
		}
	}
}
