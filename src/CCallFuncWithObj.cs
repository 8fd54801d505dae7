using UnityEngine;

/// <summary>
/// Calls back with its object, at once.
/// </summary>
public class CCallFuncWithObj : CAction
{
	public delegate void CallBack(GameObject obj);

	private CallBack mCallBack;
	private GameObject mObj;

	public void actionWithCallBack(CallBack callBack, GameObject obj)
	{
		mCallBack = callBack;
		mObj = obj;
	}

	public override bool Tick(float fDelta)
	{
		mCallBack(mObj);
		return true;
	}
}
