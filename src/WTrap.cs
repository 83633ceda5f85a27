/*
 * Trap that arms itself after any collision. On its first trigger contact with a Player or an
 * Animal, it deals random damage between half and all of energy. It then plays its animation and
 * sound, and destroys itself after delay seconds.
 */
using UnityEngine;
using System.Collections;

public class WTrap : MonoBehaviour 
{
	public Animator animator;
	public float energy = 30.0f;
	public bool isDropped;
	public bool isUsed;
	public AudioClip slamSound;
	public float delay = 5.0f;

	// Use this for initialization
	void Start () 
	{
		if (animator == null)
			animator = GetComponentInChildren<Animator> ();
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		// Any collision arms the trap, whatever was hit.
		isDropped = true;
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if (!isUsed && isDropped) 
		{
			if (coll.CompareTag ("Player")) {
				// The float range is truncated by the int cast. With energy 30, a roll of 22.7
				// deals 22.
				float random = Random.Range (energy/2,energy);
				coll.GetComponent<PlayerController> ().GetHit ((int)random);
				StartCoroutine (AnimateAndDestroy ());
			}
		
			if (coll.CompareTag ("Animal")) {
				float random = Random.Range (energy/2,energy);
				coll.GetComponent<AnimalBotController> ().GetHit ((int)random);
				StartCoroutine (AnimateAndDestroy ());
			}
		}
	}

	/// <summary>
	/// Animates and destroy.
	/// </summary>
	IEnumerator AnimateAndDestroy()
	{
		// Set first, so further trigger entries during the delay are ignored.
		isUsed = true;
		if (animator!=null)
		{
			animator.SetTrigger("Trap");
		}
		if (slamSound != null)
		{
			AudioSource.PlayClipAtPoint(slamSound, transform.position);
		}
		yield return new WaitForSeconds (delay);
		Destroy (this.gameObject);
	}
}
