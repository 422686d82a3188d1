using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component does nothing.
/// </summary>
[System.Serializable]
public class tounament_set : MonoBehaviour {

		
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
