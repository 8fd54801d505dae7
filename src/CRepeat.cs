using UnityEngine;

/// <summary>
/// Runs its action a number of times; a count of 0 runs it once.
/// </summary>
public class CRepeat : CAction
{
	private CAction mAction;
	private int miTimes;
	private int miDone;

	public void actionWithAction(CAction action, int times)
	{
		mAction = action;
		miTimes = times < 1 ? 1 : times;
	}

	public override void Begin()
	{
		miDone = 0;
		mAction.Begin();
	}

	public override bool Tick(float fDelta)
	{
		if (!mAction.Tick(fDelta))
		{
			return false;
		}
		miDone++;
		if (miDone < miTimes)
		{
			mAction.Begin();
		}
		return miDone >= miTimes;
	}
}
