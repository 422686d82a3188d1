/*
 * Plays or stops this object's audio to match the "sound" preference, once at Start and again
 * whenever musiconoff is sent.
 */
using UnityEngine;

[System.Serializable]
public class music : MonoBehaviour {
	
	void Start () {
		
		musiconoff();
	}
	
	void Update () {
		
	}
	
	public void  musiconoff() {
	
	// Any value other than 1, including a missing key, stops the audio.
	if (PlayerPrefs.GetInt("sound") == 1)
      audio.Play ();
      else
      audio.Stop();
	}
}
