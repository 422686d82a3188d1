/*
 * Shows the flag and team name for the player or opponent. It reads the stored team number and
 * uses it as the index into both Flag and name_.
 */
using UnityEngine;

[System.Serializable]
public class flag : MonoBehaviour {
	public bool is_player_team = true;
	public  Texture2D[] Flag;
	private int teamno;
	public GUIText  text_gui;
	public string[]  name_;
	
	void Start () {
		if (is_player_team)
			teamno = PlayerPrefs.GetInt("flag_player_no");
		else
			teamno = PlayerPrefs.GetInt("flag_oplayer_no");
		
		// Concatenating with an empty string turns a null name entry into an empty string.
		text_gui.text = string.Empty + name_[teamno];
		
		guiTexture.texture = Flag[teamno];
	}
	
	void Update () {
	}
}
