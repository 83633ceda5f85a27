/*
 * Holds a weapon's attack, ammo and sound settings on top of the shared item stats, and fills
 * attack distance from the weapon type on demand when it is left at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponStats : ItemStats
{
	[DoNotSerialize] public WeaponType weaponType;
	[DoNotSerialize] public float _attackDistance;
	[DoNotSerialize] public int damage;
	[DoNotSerialize] public float attackDelay;
	[DoNotSerialize] public AudioClip soundAttack;

	[DoNotSerialize] public int bulletsMagSize;
	[DoNotSerialize] public float rechargeDelay;
	[DoNotSerialize] public AudioClip soundRecharge;
	[DoNotSerialize] public AnimationType animationType;

	[DoNotSerialize] public ItemType ammoType = ItemType.Ammo1;
	[DoNotSerialize] public int weight = 10;

	public float attackDistance
	{
		get
		{
			// Melee gets 1 unit, and guns or grenades get the main camera's far plane; any other
			// type stays 0 and is checked again on each read.
			if(_attackDistance == 0f)
			{
				if(weaponType == WeaponType.Melee) _attackDistance = 1f;
				if(weaponType == WeaponType.Gun || weaponType == WeaponType.Grenade) _attackDistance = Camera.main.farClipPlane;
			}
			return _attackDistance;
		}
	}
}
