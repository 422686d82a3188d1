/*
 * Puts the kit texture of the player's or opponent's team on this renderer, indexing uniform with
 * the stored team number.
 */
using UnityEngine;

[System.Serializable]
public class clothchange : MonoBehaviour {
	public  Texture2D[] uniform;
	private int teamno;
	public bool is_player_team = true;
		
	void Start () {
		
		if (is_player_team)
			teamno = PlayerPrefs.GetInt("flag_player_no");
		else
			teamno = PlayerPrefs.GetInt("flag_oplayer_no");
		
	
		// The team number is a direct index into uniform, so the array needs an entry for every
		// team number that can be stored.
		gameObject.renderer.material.mainTexture = uniform[teamno];
	}
	
	void Update () {
	
	}
}
