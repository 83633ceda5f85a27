using UnityEngine;


public class LANRIDORHeyzap : MonoBehaviour {

	/*Refer Heyzap documentation for more info */

	public string publisherId = "YOUR_HEYZAP_PUBLISHER_ID";
	public bool banner = false;
	public bool bannerIsBottom = false;
	public bool test = false;

	private float adTimer;

	// Use this for initialization
	void Start () {

		// Starts above the 50 second threshold, so the first interstitial shows on the first
		// frame.
		adTimer = 107;
		HeyzapAds.start(publisherId,HeyzapAds.FLAG_NO_OPTIONS);

		if (test)
			HeyzapAds.showMediationTestSuite ();

		if(banner){
			
			if(bannerIsBottom)
				HZBannerAd.show (HZBannerAd.POSITION_BOTTOM);
			else
				HZBannerAd.show (HZBannerAd.POSITION_TOP);
			
		}
	}
	
	// Update is called once per frame
	void Update () {

		adTimer += Time.deltaTime;

		// After the first ad, an interstitial is requested roughly every 50 seconds of scaled
		// time.
		if(adTimer>50)
		{
			adTimer = 0;
			HZInterstitialAd.show ("default");
		}
	}
}
