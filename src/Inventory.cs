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
		InventoryItem item;
		if(count <= 0)
		{
			if(itemsDictionary.TryGetValue(type, out item))
			{
				itemsDictionary.Remove(type);
				Destroy(item.gameObject);
			}
			return;
		}
		if(!itemsDictionary.TryGetValue(type, out item))
		{
			item = Instantiate(slotPrefab);
			item.transform.SetParent(gridLayoutGroup.transform, false);
			item.parentInventory = this;
			item.itemStats = ItemsSetup.Instance.itemsDictionary[type];
			itemsDictionary.Add(type, item);
		}
		item.count = count;
	}
}
