using UnityEngine;

/// <summary>
/// An action over game time. Only the outermost action is run with runAction; the actions inside
/// it are begun and ticked by their container.
/// </summary>
public class CAction : MonoBehaviour
{
	private bool mbRunning;

	public void runAction()
	{
		Begin();
		mbRunning = true;
	}

	void Update()
	{
		if (mbRunning && Tick(Time.deltaTime))
		{
			mbRunning = false;
		}
	}

	public virtual void Begin()
	{
	}

	/// <summary>Advances the action; true once it has ended.</summary>
	public virtual bool Tick(float fDelta)
	{
		return true;
	}
}
