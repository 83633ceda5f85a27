using UnityEngine;

/// <summary>
/// A fire that burns while enabled; a placed fireplace starts unkindled, with this disabled.
/// </summary>
public class FireLightScript : MonoBehaviour
{
	public float burnTimePerWood = 60f;
	public float burnTime;

	public void AddWood(int count)
	{
		burnTime += count * burnTimePerWood;
	}

	void Update()
	{
		burnTime -= Time.deltaTime;
		if(burnTime <= 0f)
		{
			burnTime = 0f;
			enabled = false;
		}
	}

	// Trigger messages reach a disabled script too, so an unkindled fire is found in range.
	void OnTriggerEnter(Collider coll)
	{
		if(coll.CompareTag("Player"))
		{
			GameController.Instance.fireInRange = this;
			GameController.Instance.canKindleFire = true;
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if(coll.CompareTag("Player") && GameController.Instance.fireInRange == this)
		{
			GameController.Instance.fireInRange = null;
			GameController.Instance.canKindleFire = false;
		}
	}
}
