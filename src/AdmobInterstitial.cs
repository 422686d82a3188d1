using UnityEngine;

/// <summary>
/// AdmobInterstitial is a manager class which work on Interstitial Ads.
/// </summary>
[System.Serializable]
public class AdmobInterstitial : MonoBehaviour {

	static AdmobInterstitial s_Controller;
	public bool bol_ = true;
	/// <summary>
	/// Static, so each Awake replaces the Java object shared by all instances.
	/// </summary>
	static AndroidJavaObject jo;	
	static int iTime;
	
	[System.NonSerialized]
	public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	/// <summary>
	/// Awake() -> initailize the instance of controller
	/// </summary>
	void Awake() 
	{
		s_Controller = this;
		
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call("playintads",InterUnit_Id);
	}

	void Update()
	{      	
		// Polled every frame until loaded. bol_ limits display to once per instance.
		if(jo.Call<bool>("isInterstitialLoaded") == true && bol_==true)
		{
			bol_=false;
			jo.Call("displayInterstitial");
		}
	}

}
