/*
 * Highlights a tournament-stage marker by showing tex[1] when the stored tounament_status equals
 * this marker's status, and tex[0] otherwise.
 */
using UnityEngine;

[System.Serializable]
public class check_status : MonoBehaviour {
	
	public int status;
	public Texture2D[] tex;
		
	void Start () {
		if (PlayerPrefs.GetInt("tounament_status") == status)
			guiTexture.texture = tex[1];
		else
			guiTexture.texture = tex[0];
	}
	
	void Update () {
	
	}
}
