using UnityEngine;

public class AnimationEventsHelper : MonoBehaviour {

	public WeaponController weaponController; 

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Intended as an animation event target; it turns the weapon's melee trigger off at the keyed
	/// frame.
	/// </summary>
	public void MeleeTriggerOff(){

		weaponController.SwitchMeleeTrigger( false );

	}
}
