using UnityEngine;

public class Coin : MonoBehaviour {


	float _a;
	float _y;
	public int addMoney;
	
	// Use this for initialization
	void Start () {
		_y = transform.position.y;


		// The 90° tilt is applied once; the spin in Update then turns about the local Z axis.
		transform.Rotate(90,0,0);
	}
	
    void OnTriggerEnter(Collider coll) {
		// Pickup matches the collider's object name, not its tag.
		if(coll.name == "FPSController"){
			GameObject.Find("sndCoin").GetComponent<AudioSource>().Play();
			Destroy(gameObject);
		}
    }

	void Update () {
	
		_a+= Time.deltaTime*2;
		
		// The coin bobs ±0.125 around its start height; the period is π seconds because _a grows
		// at 2 per second.
		transform.position = new Vector3(transform.position.x,_y +Mathf.Sin(_a)*0.125F,transform.position.z);
		transform.Rotate (new Vector3(0,0,150*Time.deltaTime));
	}
}
