using UnityEngine;

public class HistoryPlace : MonoBehaviour {

	public ItemType itemType;
	/// <summary>
	/// The phrase plays only on the first player entry; disabling the component does not stop
	/// trigger callbacks, so the isPlayed flag is what blocks repeats.
	/// </summary>
	public bool isPlayed = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.CompareTag ("Player")) 
		{
			if(!isPlayed)
			{
				GameController.Instance.PlayItemPhrase (itemType);
				isPlayed = true;
				this.enabled = false;
			}
		}
	}
}
