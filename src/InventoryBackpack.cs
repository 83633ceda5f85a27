/// <summary>
/// Looks up the scene's backpack on first use and caches it. RemoveItem lowers a held type's count
/// by one and removes the slot at zero.
/// </summary>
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
		if(itemsDictionary.ContainsKey(type))
		{
			UpdateItemCount(type, itemsDictionary[type].count - 1);
		}
	}
}
