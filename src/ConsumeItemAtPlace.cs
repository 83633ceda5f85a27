/*
 * When the player enters this trigger, one unit of itemType is used up. The player then wins if
 * the history items are gathered and enough engine and fuel parts are held.
 */
using UnityEngine;

public class ConsumeItemAtPlace : MonoBehaviour {

	public ItemType itemType;

	void OnTriggerEnter(Collider coll)
	{
		if (coll.CompareTag ("Player")) 
		{
			GameController.Instance.ConsumeItem(itemType);
			// The key checks come before indexing, so a missing entry skips the win. The fuel
			// count is read after the consume above: with itemType Fuel, entering with 5 leaves 4
			// and still wins.
			if(GameController.Instance.historyItemsGathered)
			if(InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.SpaceEngine))
			if(InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Fuel))
			if(InventoryBackpack.Instance.itemsDictionary[ItemType.SpaceEngine].count >= 1)
			if(InventoryBackpack.Instance.itemsDictionary[ItemType.Fuel].count >= 4)
			   {
				GameController.Instance.playerController.Win();
			}
		}
	}

}
