/*
 * Serializable item data: an item's type and display name, a food item's six float amounts, and
 * recipes whose ingredients and results are pairs of item type and count.
 */
using System;

[Serializable]
public class ItemStats
{
	/// <summary>
	/// ItemsSetup keys its dictionary by this field, so when two entries share a type, the one read
	/// last wins, in the order itemStats, foodStats, weaponStats.
	/// </summary>
	public ItemType itemType;
	public string itemName;
}

[Serializable]
public class FoodStats : ItemStats
{
	public float healingAmount;
	public float energyAmount;
	public float fulnessAmount;
	public float oxygenAmount;
	public float waterAmount;
	public float warmAmount;
}

[Serializable]
public class CraftingIngredient
{
	public ItemType type;
	public int count;
}

[Serializable]
public class CraftingRecipe
{
	public CraftingIngredient[] ingredients;
	public CraftingIngredient[] results;
}
