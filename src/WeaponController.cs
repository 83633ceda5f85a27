using System;
using UnityEngine;

[Serializable]
public class Weapon
{
	public WeaponStats stats;
	public bool swingDone;
}

public class WeaponController : MonoBehaviour
{
	public Collider meleeTrigger;
	public Weapon[] weapons;
	public int currentWeaponId;
	public GameObject inventoryWindow;

	public void ChangeWeaponTo(ItemType type)
	{
		for(int i = 0; i < weapons.Length; i++)
		{
			if(weapons[i].stats.itemType == type)
			{
				currentWeaponId = i;
				return;
			}
		}
	}

	/// <summary>
	/// Called by the attack button (on) and by the swing's animation event (off); each swing
	/// starts undone.
	/// </summary>
	public void SwitchMeleeTrigger(bool on)
	{
		meleeTrigger.enabled = on;
		if(on)
		{
			weapons[currentWeaponId].swingDone = false;
		}
	}

	public void CloseInventory()
	{
		inventoryWindow.SetActive(false);
	}
}
