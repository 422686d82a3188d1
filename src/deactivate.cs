/*
 * Closes the window it sits on when clicked or when Escape is pressed. Before that it sends
 * "reset" to the object named abtn_hellp; mainmenu's reset method clears its shared button lock
 * after half a second.
 */
using UnityEngine;

[System.Serializable]
public class deactivate : MonoBehaviour {
	
	public void OnMouseUp(){
		GameObject.Find("abtn_hellp").SendMessage("reset");
		gameObject.active = false;
		
	}
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
		GameObject.Find("abtn_hellp").SendMessage("reset");
		gameObject.active = false;
		
		}
	
	}
}
