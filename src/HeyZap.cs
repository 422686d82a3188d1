using UnityEngine;

[System.Serializable]
public class HeyZap : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The SDK must start before an interstitial is requested.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show(string.Empty);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
