/// <summary>
/// Looks up the scene's hot panel on first use and caches it for later calls.
/// </summary>
public class InventoryHotPanel : Inventory
{
	private static InventoryHotPanel _instance;

	public static InventoryHotPanel Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<InventoryHotPanel>();
			}
			return _instance;
		}
	}
}
