using UnityEngine;

[System.Serializable]
public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start runs once, so the menu opens on the first frame.
		Application.LoadLevel("mainmenu");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
