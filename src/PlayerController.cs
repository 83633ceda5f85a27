using UnityEngine;

/// <summary>
/// On the player object, tagged Player, beside the first-person controller that moves it.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public bool isActive = true;

	public float health
	{
		get { return GameController.Instance.playerData.healthCurrent; }
		set { GameController.Instance.playerData.healthCurrent = value; }
	}

	public void Death()
	{
		isActive = false;
		GameController.Instance.ScreenLose.SetActive(true);
		GameController.Instance.SetPause(true);
	}

	public void Win()
	{
		GameController.Instance.ScreenWin.SetActive(true);
		GameController.Instance.SetPause(true);
	}

	public void GetHit(int damage)
	{
		GameController.Instance.playerData.ChangeHealth(-damage);
	}

	// Loot in reach is handed on to GameController, which shows the Loot button.
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Loot"))
		{
			GameController.Instance.ProcessLoot(other, true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.CompareTag("Loot"))
		{
			GameController.Instance.ProcessLoot(other, false);
		}
	}
}
