/*
 * While the player is inside this trigger, the player's warmth-change modifier is coldModifier.
 * Leaving the trigger sets it to warmModifier.
 */
using UnityEngine;

public class ColdWater : MonoBehaviour {

	public float warmModifier = 1;
	public float coldModifier = 3;

	void OnTriggerEnter(Collider coll)
	{
		if (coll.CompareTag ("Player")) 
		{
			GameController.Instance.playerData.warmChangingModifier = coldModifier;
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if (coll.CompareTag ("Player")) 
		{
			GameController.Instance.playerData.warmChangingModifier = warmModifier;
		}
	}
}
