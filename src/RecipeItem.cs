using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A recipe's button in the recipes window.
/// </summary>
public class RecipeItem : MonoBehaviour
{
	public CraftingRecipe craftingRecipe;
	public Text text;
	public Button button;

	public void ItemClick()
	{
		RecipeDetails.Instance.Select(craftingRecipe);
	}
}
