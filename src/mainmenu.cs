/*
 * Drives one menu button whose action is chosen by the btn value. Touch and mouse highlight the
 * button and play a click. A release over it starts the ActionUp coroutine, which sets match-mode
 * preferences, may wait for exit animations, then shows the loading window and loads a scene or
 * opens a store page. The static is_btn_press flag is shared by every instance and stops further
 * mouse clicks once an action has begun. reset clears it again after half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mainmenu : MonoBehaviour {
	
	public Texture2D  normal_texture;
	public Texture2D  selectr_texture;
	public AudioClip  btn_sound;
	public Status btn = Status.Play_quick_match;
	
	/// <summary>
	/// Static, so a press on any button of this type locks the mouse path on all of them until
	/// reset runs.
	/// </summary>
	static public bool is_btn_press ;
	public GameObject   Loaing_window;
	public GameObject   Help_window;
				
	void Start () {
		
		// Cleared on every scene start, because a scene load does not reset a static field on its
		// own.
		is_btn_press = false;
		
		PlayerPrefs.SetInt("is_match_start",1);
		// First launch is detected by a missing flag_player_no, which seeds player team 0,
		// opponent team 2 and sound on.
		if (PlayerPrefs.HasKey("flag_player_no") == false)
		{
			PlayerPrefs.SetInt("flag_player_no",0);
			PlayerPrefs.SetInt("flag_oplayer_no",2);
			PlayerPrefs.SetInt("sound",1);
		}
	
	}
	
	void  play_btn_sound(){
		if (PlayerPrefs.GetInt("sound") == 1){
		audio.PlayOneShot(btn_sound);}
	}
	
	public void Update(){
		
		if (Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; ++i) {
				var touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
					{
						guiTexture.texture = selectr_texture;
						play_btn_sound();
				}
				if (touch.phase == TouchPhase.Ended) {
					
					// Touch releases do not check is_btn_press, so only the mouse path is locked.
					if (guiTexture.HitTest(touch.position))
						StartCoroutine(ActionUp());					
					
					guiTexture.texture = normal_texture;
			
				}	
			}
		}
		// Only the instance set to Rating listens for Escape, so quitting happens once per press.
		if (btn == Status.Rating && Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();}
	
	}
	void OnMouseEnter() 
	{
		if (!IsMobile())
		{
			guiTexture.texture = selectr_texture;
			play_btn_sound();
		}
	}
	void OnMouseExit() 
	{
		if (!IsMobile())
			guiTexture.texture = normal_texture;
	}
	void OnMouseUp() {
		
		if (!is_btn_press && !IsMobile()) 
			StartCoroutine(ActionUp());
	}
	
	IEnumerator ActionUp(){
		// The exit animations start before any branch runs; each branch then decides whether to
		// wait for them.
		btn_animtions();
		
		if(btn == Status.Quick_Match)
		{
			PlayerPrefs.SetInt("is_Quickmatch",1);
			is_btn_press = true;
			// Quick_Match waits 1.3 s so the exit animations can play before the loading window
			// and level load.
			yield return new WaitForSeconds(1.3f);
			Loaing_window.active = true;
			Application.LoadLevel("Quickplay");
		}
		else if(btn == Status.Play_quick_match)
		{
			is_btn_press = true;
			Loaing_window.active =true;
			// Unlike Quick_Match, this loads right away without a delay and records the mode after
			// calling LoadLevel.
			Application.LoadLevel("Football_Match 2");
			PlayerPrefs.SetInt("is_match_start",1);
			PlayerPrefs.SetInt("is_Quickmatch",1);
			
		}
		else if(btn == Status.Play_tounament)
		{
			is_btn_press = true;
			PlayerPrefs.SetInt("is_match_start",1);
			Loaing_window.active =true;
			PlayerPrefs.SetInt("is_Quickmatch",0);
			// The stored is_tounament_team_set flag selects the scene: 0 loads tounament_1 and any
			// other value loads tounament_2.
			if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
				Application.LoadLevel("tounament_1");
			else
				Application.LoadLevel("tounament_2");
			
		}
		
		else if(btn == Status.Tournament)
		{
			is_btn_press = true;
			PlayerPrefs.SetInt("is_Quickmatch",0);
			PlayerPrefs.SetInt("is_match_start",1);
			yield return new WaitForSeconds(1.3f);
			Loaing_window.active =true;
			if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
				Application.LoadLevel("tounament_1");
			else
				Application.LoadLevel("tounament_2");
			
		}
		else if(btn == Status.Back)
		{
			// Back does not set is_btn_press, so repeated clicks are not blocked.
			Application.LoadLevel("mainmenu");
		}
		else if (btn == Status.New_tounament)
		{
			is_btn_press = true;
			yield return new WaitForSeconds(1.0f);
			Loaing_window.active =true;
			Application.LoadLevel("shop_football");
		}
		
		else if (btn == Status.Setting)
		{
			is_btn_press = true;
			Loaing_window.active =true;
			yield return new WaitForSeconds(1.5f);
			Application.LoadLevel("setting");
		}
		
		else if(btn == Status.Rating)
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.football");
		else if(btn == Status.MoreGames)
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		else if(btn == Status.Helps)
		{
						// Help locks the buttons and shows the help window; deactivate later sends
						// "reset" to unlock them.
						is_btn_press = true;
						Help_window.active = true;
		}
	}
	
	public void btn_animtions(){
		// Only Quick_Match, Tournament and Setting play the exit animations, which need these five
		// named objects under "mainmenu".
		if (btn == Status.Quick_Match || btn == Status.Tournament || btn == Status.Setting)
		{
			GameObject.Find("mainmenu/abtn_QuickPlay").gameObject.animation.Play("out_quickplay");
			GameObject.Find("mainmenu/abtn_tournament").gameObject.animation.Play("out_tournametn");
			GameObject.Find("mainmenu/abtn_setting").gameObject.animation.Play("out_setting");
			GameObject.Find("mainmenu/abtn_hellp").gameObject.animation.Play("out_help");
			GameObject.Find("mainmenu/abtn_more").gameObject.animation.Play("out_more");
		}
		
	}
	
	 bool IsMobile() {
		return Application.platform == RuntimePlatform.Android;
		}
	 /// <summary>
	 /// Started by name through SendMessage; after 0.5 s it lets mouse clicks through again.
	 /// </summary>
	 IEnumerator reset(){
		yield return new WaitForSeconds(0.5f);
		is_btn_press = false;
	}
		
	}
