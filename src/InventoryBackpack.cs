public class InventoryBackpack : Inventory
{
	private static InventoryBackpack _instance;

	public static InventoryBackpack Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<InventoryBackpack>();
			}
			return _instance;
		}
	}

	public void RemoveItem(ItemType type)
	{
		InventoryItem item;
		if(itemsDictionary.TryGetValue(type, out item))
		{
			UpdateItemCount(type, item.count - 1);
		}
	}
}
