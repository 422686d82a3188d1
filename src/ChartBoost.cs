using UnityEngine;

[System.Serializable]
public class ChartBoost : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		// Initialisation comes first. Back key releases show the interstitial again.
		Chartboost.CBBinding.showInterstitial("Default");
	}
	
	// Update is called once per frame
	void Update () {
		//Back key operation
		if (Input.GetKeyUp (KeyCode.Escape)) {												
			// Escape is the Android back key.
			Chartboost.CBBinding.showInterstitial("Default");
		}
	}
}
