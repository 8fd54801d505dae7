using UnityEngine;

/// <summary>
/// On the main camera: a tap on a die keeps or drops it, a tap on the dice manager rolls.
/// DisableInput stops both; DisableDiceInput holds back the dice only.
/// </summary>
public class RayCastSelect : MonoBehaviour
{
	private bool mbInputEnabled = true;
	private bool mbDiceInputEnabled = true;

	void Update()
	{
		RaycastHit hit;
		if (mbInputEnabled && Input.GetMouseButtonDown(0) && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
		{
			DiceObjectBet die = hit.collider.GetComponent<DiceObjectBet>();
			BetDiceManager diceManager = hit.collider.GetComponent<BetDiceManager>();
			if (die != null && mbDiceInputEnabled)
			{
				die.OnSelect();
			}
			else if (diceManager != null)
			{
				diceManager.ShakerSelected();
			}
		}
	}

	public void EnableInput()
	{
		mbInputEnabled = mbDiceInputEnabled = true;
	}

	public void DisableInput()
	{
		mbInputEnabled = false;
	}

	public void DisableDiceInput()
	{
		mbDiceInputEnabled = false;
	}
}
