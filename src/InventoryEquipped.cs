public class InventoryEquipped : Inventory
{
	private static InventoryEquipped _instance;

	public static InventoryEquipped Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<InventoryEquipped>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The item becomes the one equipped, in place of the one before. The item keeps the
	/// parentInventory it was given.
	/// </summary>
	public void AddItem(InventoryItem item)
	{
		foreach(InventoryItem old in itemsDictionary.Values)
		{
			Destroy(old.gameObject);
		}
		itemsDictionary.Clear();
		item.transform.SetParent(gridLayoutGroup.transform, false);
		itemsDictionary.Add(item.itemStats.itemType, item);
	}
}
