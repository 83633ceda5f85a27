using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the backpack, the hot panel and the equipped panel share: a slot per item type, laid out
/// under a grid.
/// </summary>
public abstract class Inventory : MonoBehaviour
{
	public InventoryItem slotPrefab;
	public GridLayoutGroup gridLayoutGroup;

	public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem>();

	/// <summary>
	/// Above 0 the type's slot shows the count, made first where there is none; 0 or less takes the
	/// slot away, so ContainsKey tells whether the type is held.
	/// </summary>
	public void UpdateItemCount(ItemType type, int count)
	{
		if(count <= 0)
		{
			if(itemsDictionary.ContainsKey(type))
			{
				Destroy(itemsDictionary[type].gameObject);
				itemsDictionary.Remove(type);
			}
			return;
		}
		if(!itemsDictionary.ContainsKey(type))
		{
			InventoryItem item = Instantiate(slotPrefab);
			item.transform.SetParent(gridLayoutGroup.transform, false);
			item.parentInventory = this;
			item.itemStats = ItemsSetup.Instance.itemsDictionary[type];
			itemsDictionary.Add(type, item);
		}
		itemsDictionary[type].count = count;
	}
}
