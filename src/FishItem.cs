using UnityEngine;

public class FishItem : MonoBehaviour {

	public float destroyTimer = 10f;


	// Update is called once per frame
	void Update () {
		if (destroyTimer <= 0)
						Destroy (gameObject);

		// The countdown is frozen while paused, so the fish outlives a pause.
		if(Time.timeScale > 0)
		{
			destroyTimer -= Time.deltaTime;
		}
	}
}
