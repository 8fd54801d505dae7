using UnityEngine;

/// <summary>
/// A die. Once at rest it reads the face that is up and reports it to its dice manager. A tap
/// keeps it (Score) or drops it back on the table (ReduceSocre) until SetAsStaticObj freezes it.
/// </summary>
public class DiceObjectBet : MonoBehaviour
{
	/// <summary>The face on each side of the die, in its own axes: up, forward, right, left, back, down.</summary>
	private static readonly Vector3[] msFaceAxes = { Vector3.up, Vector3.forward, Vector3.right, -Vector3.right, -Vector3.forward, -Vector3.up };

	public int _iFaceValue;
	public bool _bIsSelected;
	private bool mbValueSent;
	private bool mbIsStatic;
	private int miPosInList;
	private Vector3 mTablePos;
	private Vector3 mTableScale;
	private BetDiceManager mDiceManager;

	void Start()
	{
		mDiceManager = GameObject.Find(DataHandler.GetMode() == "Bet" ? "BetDiceManager(Clone)" : "DiceManager(Clone)").GetComponent<BetDiceManager>();
	}

	void Update()
	{
		if (!mbValueSent && rigidbody.IsSleeping())
		{
			mbValueSent = true;
			float fHighest = -2f;
			for (int i = 0; i < msFaceAxes.Length; i++)
			{
				float fHeight = (transform.rotation * msFaceAxes[i]).y;
				if (fHeight > fHighest)
				{
					fHighest = fHeight;
					_iFaceValue = i + 1;
				}
			}
			mDiceManager.UpdateValueinDice(_iFaceValue);
		}
	}

	/// <summary>
	/// A tap from RayCastSelect.
	/// </summary>
	public void OnSelect()
	{
		if (mbIsStatic || !mDiceManager.GetIsAllDiceRolled())
		{
			return;
		}
		_bIsSelected = !_bIsSelected;
		if (_bIsSelected)
		{
			mTablePos = transform.position;
			mTableScale = transform.localScale;
			mDiceManager.Score(_iFaceValue, gameObject);
		}
		else
		{
			transform.position = mTablePos;
			transform.localScale = mTableScale;
			mDiceManager.ReduceSocre(_iFaceValue, gameObject);
		}
	}

	public void SetAsStaticObj()
	{
		mbIsStatic = true;
	}

	public int GetPosOfObjInList()
	{
		return miPosInList;
	}

	public void SetPosOfObjInList(int iPos)
	{
		miPosInList = iPos;
	}
}
