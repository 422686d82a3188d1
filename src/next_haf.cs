 /*
  * Runs the end-of-match screen. Start shows both teams' flags from their stored numbers. winner
  * compares the stored scores, writes the result text and sets the static is_player_winer flag.
  * manage_window then uses that flag to choose between the next and replay buttons and to advance
  * or reset the tournament stage. So winner must run before manage_window in each match.
  */
 using UnityEngine;

[System.Serializable]
public class next_haf : MonoBehaviour {

	public GUITexture flag_player;
	public GUITexture flag_opponent;
	public Texture2D[] flag_texture;
	public string[] name_flag;
	
	public GUIText   text_status;
	/// <summary>
	/// Static and starting as true, so manage_window relies on the last winner call.
	/// </summary>
	static public bool   is_player_winer = true;
	public GameObject gameover_window;
	public GameObject next_btn;
	public GameObject replay_btn;
	
	

	void Start () {
		
		flag_player.texture = flag_texture[PlayerPrefs.GetInt("flag_player_no")];
		flag_opponent.texture = flag_texture[PlayerPrefs.GetInt("flag_oplayer_no")];
	}
	
	public void winner() {
		
		if(PlayerPrefs.GetInt("score_player") > PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text = name_flag[PlayerPrefs.GetInt("flag_player_no")]+ "  Is Winer" ;
			is_player_winer = true;
			}
			
		else if (PlayerPrefs.GetInt("score_player") < PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text = name_flag[PlayerPrefs.GetInt("flag_oplayer_no")]+ "  Is Winer" ;
			
			is_player_winer = false;
			}
		else
		{
			// A draw counts as a loss for the tournament logic below.
			text_status.text = "WithDraw !" ;
			
			is_player_winer = false;
			}
	}
	
	public void manage_window(){
		// In quick play only replay is offered, and the tournament state is left alone.
		if (PlayerPrefs.GetInt("is_Quickmatch") == 1)
		{
			gameover_window.active = true;
			replay_btn.active = true;
			next_btn.active = false;
		}
		
		else if (is_player_winer)
		{
			// A win moves on while the stage is 2 or lower; for example, a win at stage 2 sets 3
			// and shows next. A win at stage 3 ends the tournament and resets it.
			if (PlayerPrefs.GetInt("tounament_status") <= 2)
			{
				gameover_window.active = true;
				replay_btn.active = false;
				next_btn.active = true;
				PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status") + 1);
			}
			else
			{
				gameover_window.active = true;
				replay_btn.active = true;
				next_btn.active = false;
				PlayerPrefs.SetInt("tounament_status", 0);
				PlayerPrefs.SetInt("is_tounament_team_set", 0);
			}
		}
		else 
		{
			// After a loss or draw the player still moves on only from stage 0 (to stage 1); from
			// stage 1 upward the tournament resets to stage 0 with teams unset.
			if (PlayerPrefs.GetInt("tounament_status") <= 0)
			{
				gameover_window.active = true;
				replay_btn.active = false;
				next_btn.active = true;
				PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status") + 1);
			}
			else
			{
				gameover_window.active = true;
				replay_btn.active = true;
				next_btn.active = false;
				PlayerPrefs.SetInt("tounament_status", 0);
				PlayerPrefs.SetInt("is_tounament_team_set", 0);
			}
		}
	}
}
