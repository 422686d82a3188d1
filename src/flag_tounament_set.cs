/*
 * Shows a tournament flag. For the opponent side it also picks and stores the opponent team from
 * the current stage.
 */
using UnityEngine;

[System.Serializable]
public class flag_tounament_set : MonoBehaviour {
	public bool is_player_team = true;
	public  Texture2D[] Flag;
	private int teamno;
	private int group_set;
	
	void Start () {
		if (is_player_team)
		{teamno = PlayerPrefs.GetInt("flag_player_no");
		Debug.Log("p = " + teamno);}
		else{
	 	// The opponent comes from the key "group_t_" plus the stage; for example, stage 1 reads
	 	// "group_t_1".
	 	group_set = PlayerPrefs.GetInt("tounament_status");
		teamno = PlayerPrefs.GetInt("group_t_" + group_set);
		Debug.Log("s = " + group_set);
		// Storing the result as flag_oplayer_no is what clothchange, flag and next_haf read later
		// as the opponent's team.
		PlayerPrefs.SetInt("flag_oplayer_no",teamno);
		Debug.Log("t = " + teamno);}
		guiTexture.texture = Flag[teamno];
	}
	
	void Update () {
	}
}
