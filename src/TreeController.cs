using UnityEngine;

public class TreeController : MonoBehaviour
{
	public int health = 3;
	public CraftingIngredient[] loot;

	/// <summary>
	/// At 0 or below the loot goes into the backpack and the tree is removed.
	/// </summary>
	public void ChangeHealth(int amount)
	{
		health += amount;
		if(health <= 0)
		{
			foreach(CraftingIngredient ci in loot)
			{
				GameController.Instance.LootTheItem(ci.type, ci.count);
			}
			Destroy(gameObject);
		}
	}
}
