/*
 * Deactivates its object after time seconds of scaled frame time; each enable restarts the
 * countdown.
 */
using UnityEngine;

public class HistoryPhraseRemove : MonoBehaviour {

    float _time;
	public float time = 5;
	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        // _time remembers the duration. The first enable copies time, e.g. 5, into _time;
        // re-enabling after the countdown reached 0 or below resets time to 5.
        if (time > _time)
        {
            _time = time;
        }
        else
        {
            time = _time;
        }
    }
	
	// Update is called once per frame
	void Update () {

        time -= Time.deltaTime;

        if (time <= 0)
        {
            Hide();
        }
	
	}

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
