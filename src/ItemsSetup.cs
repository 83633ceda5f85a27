using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemsSetup : MonoBehaviour
{
	private static ItemsSetup _instance;

	// The engine serializes an array by its declared type, so each stats class has its own.
	public ItemStats[] itemStats;
	public FoodStats[] foodStats;
	public WeaponStats[] weaponStats;

	public CraftingRecipe[] recipes;

	public Dictionary<ItemType, ItemStats> itemsDictionary;

	public static ItemsSetup Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<ItemsSetup>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		itemsDictionary = new Dictionary<ItemType, ItemStats>();
		foreach(ItemStats stats in itemStats.Concat(foodStats).Concat(weaponStats))
		{
			itemsDictionary[stats.itemType] = stats;
		}
	}
}
