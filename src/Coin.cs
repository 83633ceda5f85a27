using UnityEngine;

public class Coin : MonoBehaviour {


	float _bobAngle;
	float _startY;
	public int addMoney;
	
	// Use this for initialization
	void Start () {
		_startY = transform.position.y;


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
	
		_bobAngle+= Time.deltaTime*2;
		
		// The coin bobs ±0.125 around its start height; the period is π seconds because _bobAngle
		// grows at 2 per second.
		transform.position = new Vector3(transform.position.x,_startY +Mathf.Sin(_bobAngle)*0.125F,transform.position.z);
		transform.Rotate (new Vector3(0,0,150*Time.deltaTime));
	}
}
