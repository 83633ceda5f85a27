using UnityEngine;

/// <summary>
/// One slot of an inventory; its button calls ItemClick.
/// </summary>
public class InventoryItem : MonoBehaviour
{
	public int count;
	public ItemStats itemStats;
	public Inventory parentInventory;

	/// <summary>
	/// A button can't pass an ItemType, so the slot's own item decides: food is eaten, a weapon
	/// equipped, anything else used.
	/// </summary>
	public void ItemClick()
	{
		if(itemStats is FoodStats)
		{
			GameController.Instance.Eat(itemStats.itemType);
		}
		else if(itemStats is WeaponStats)
		{
			GameController.Instance.Equip(itemStats.itemType);
		}
		else
		{
			GameController.Instance.UseItem(itemStats.itemType);
		}
	}
}
