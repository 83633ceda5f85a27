/*
 * Melee hit handling for a weapon collider. An Animal takes random damage from the current
 * weapon's damage stat. A Tree loses one health through its TreeController. Either hit disables
 * the controller's melee trigger and marks the current weapon's swing as done.
 */
using UnityEngine;

public class WeaponTrigger : MonoBehaviour
{
	public WeaponController weaponController;

	// Use this for initialization
	void Start ()
	{
		if (weaponController == null)
			weaponController = GetComponentInParent<WeaponController> ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	public void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Animal") 
		{
			weaponController.meleeTrigger.enabled = false;
			AnimalBotController animal = other.GetComponent<AnimalBotController> ();
			if (animal != null) {
				// Integer Random.Range excludes its maximum, so damage 10 gives 5 to 9.
				int random = Random.Range (weaponController.weapons [weaponController.currentWeaponId].stats.damage / 2, weaponController.weapons [weaponController.currentWeaponId].stats.damage);
				animal.GetHit (random);
				Debug.Log ("Animal " + other.gameObject.name + " suffers " + random + " damage");
			}
			weaponController.meleeTrigger.enabled = false;
			// Runs even when the Animal has no AnimalBotController, so the swing is still ended.
			weaponController.weapons [weaponController.currentWeaponId].swingDone = true;
		} else if (other.tag == "Tree") 
		{
			Debug.Log ("Tree " + other.gameObject.name + " suffers 1 damage");
			// The parent lookup lets the hit collider sit on a child of the tree object.
			TreeController tc = other.GetComponentInParent<TreeController>();
			if (tc != null)
			{
				tc.ChangeHealth(-1);
			}
			weaponController.meleeTrigger.enabled = false;
			weaponController.weapons [weaponController.currentWeaponId].swingDone = true;
		}
	}

}
