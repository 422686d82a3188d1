/*
 * Has empty Start and Update methods.
 */
using UnityEngine;

[System.Serializable]
public class deactivate1 : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
