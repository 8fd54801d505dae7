/*
 * Runs child actions in turn: Begin starts the first, and Tick feeds the frame's time to the
 * current one; when it ends, the next begins in the same frame with a zero delta.
 */
using UnityEngine;

/// <summary>
/// Runs its actions one after the other.
/// </summary>
public class CSequence : CAction
{
	private CAction[] mActions;
	private int miCurrent;

	public void actionWithActions(params CAction[] actions)
	{
		mActions = actions;
	}

	public override void Begin()
	{
		miCurrent = 0;
		mActions[0].Begin();
	}

	public override bool Tick(float fDelta)
	{
		while (mActions[miCurrent].Tick(fDelta))
		{
			miCurrent++;
			if (miCurrent == mActions.Length)
			{
				return true;
			}
			mActions[miCurrent].Begin();
			fDelta = 0;
		}
		return false;
	}
}
