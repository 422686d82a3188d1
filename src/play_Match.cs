/*
 * Turns a GUITexture into a menu button whose job is picked in the Inspector through btn. Touches
 * drive it on Android, and mouse callbacks drive it on other platforms. Both paths swap between
 * the normal and selected textures, play the click sound and call ActionUp. ActionUp writes
 * PlayerPrefs flags and loads the next scene.
 */
using UnityEngine;

[System.Serializable]
public enum Statuss {
	Play_quick_match,
	Play_Status,
	Play_Tmatch,
	Play_Qmatch,
	Back,
	New_tounament
}
[System.Serializable]
public class play_Match : MonoBehaviour {

	public Texture2D normal_texture ;
	public Texture2D selectr_texture ;
	public AudioClip btn_sound;
	/// <summary>
	/// Each button instance in a scene picks its own case here, so one script serves several
	/// buttons.
	/// </summary>
	public Statuss btn = Statuss.Play_quick_match;
	public GameObject Loaing_window;

	/// <summary>
	/// Static, so every instance shares the value last read from PlayerPrefs.
	/// </summary>
	static public int flag_player_no;
	
	// Use this for initialization
	void Start () {
		flag_player_no = PlayerPrefs.GetInt("flag_player_no");
	}
	
	public virtual void set_tounament (){
		// p2 to p4 start at 0 and are redrawn only while they clash. When 0 is free, p2 keeps it.
		int p1 = 0, p2 = 0, p3 = 0, p4 = 0;
		flag_player_no = PlayerPrefs.GetInt("flag_player_no");

		// 난수
		p1 = Random.Range (0,8);
		while (flag_player_no == p1){
			p1 = Random.Range (0,8);
		}
		while (flag_player_no == p2 || p1 == p2){
			p2 = Random.Range (0,8);
		}
		while (flag_player_no == p3 || p2 == p3 || p1 == p3){
			p3 = Random.Range (0,8);
		}
		while (flag_player_no == p4 || p3 == p4 || p2 == p4 || p1 == p4){
			p4 = Random.Range (0,8);
		}
		Debug.Log ("  p1="+p1+"  p2="+p2+"  p3="+p3+"  p4="+p4+"  "+flag_player_no);

		// Stores the four opponents under the keys group_t_0 to group_t_3. It also marks the team
		// as set and resets the tournament status to 0.
		PlayerPrefs.SetInt ("group_t_" + 0, p1);
		PlayerPrefs.SetInt ("group_t_" + 1, p2);
		PlayerPrefs.SetInt ("group_t_" + 2, p3);
		PlayerPrefs.SetInt ("group_t_" + 3, p4);
		PlayerPrefs.SetInt("is_tounament_team_set",1);
		PlayerPrefs.SetInt("tounament_status",0);
	}
	
	public virtual void play_btn_sound (){
		// Sound plays only when the stored setting is exactly 1; a missing key reads as 0 and
		// stays silent.
		if(PlayerPrefs.GetInt("sound") == 1)
			
			audio.PlayOneShot(btn_sound) ;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)//터치 입력감지 
		{
			for(int i = 0; i < Input.touchCount; ++i)
			{
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)){ 
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
				
				// An ended touch always restores the normal texture. The action runs only if the
				// finger lifts inside the button.
				if(touch.phase == TouchPhase.Ended) {//터치가 떼어졌음 
					if(guiTexture.HitTest(touch.position)) 
						ActionUp();//액션 실행 
					guiTexture.texture = normal_texture;
				}
			}
		}
		
		// Only the quick-match button handles the back key, so one instance quits the app.
		if(btn == Statuss.Play_quick_match)
		{
			//Back key operation
			if (Input.GetKeyDown (KeyCode.Escape)) {		
				Application.Quit();
			}
		}
	}
	
	public virtual void OnMouseEnter (){
		// On Android, touches go through Update, so the mouse callbacks do nothing there.
		if(!IsMobile()) {
			guiTexture.texture = selectr_texture;
			
			play_btn_sound();
		}
	}
	
	public virtual void OnMouseExit (){
		if(!IsMobile()) {
			guiTexture.texture = normal_texture;
		}
	}
	
	public virtual void OnMouseUp (){
		if(!IsMobile()) {
			ActionUp();
		}
	}
	
	public virtual void ActionUp (){
		
		switch (btn) 
		{
		case Statuss.Play_quick_match:
			Loaing_window.active = true;
			Application.LoadLevel("Football_Match 2");
			PlayerPrefs.SetInt("is_match_start",1);
			
			break;
		case Statuss.Play_Status:
			set_tounament ();
			Loaing_window.active = true;
			Application.LoadLevel("tounament_2");
			break;	
		case Statuss.Play_Tmatch:
			Loaing_window.active = true;
			PlayerPrefs.SetInt("is_tournament", 2);
			PlayerPrefs.SetInt ("is_match_start", 1);
			Application.LoadLevel("Football_Match 2");

			break;
		case Statuss.Play_Qmatch:
			Loaing_window.active = true;
			PlayerPrefs.SetInt("is_tournament", 0);
			PlayerPrefs.SetInt ("is_match_start", 1);
			Application.LoadLevel("Football_Match 2");
			
			break;
		case Statuss.Back:
			Loaing_window.active = true;
			Application.LoadLevel("mainmenu");
			break;
		// Clears the flags written by set_tounament, so teams are drawn again later.
		case Statuss.New_tounament:
			PlayerPrefs.SetInt ("is_tounament_team_set", 0);
			PlayerPrefs.SetInt("tounament_status",0);
			Application.LoadLevel("tounament_1");
			break;
			
		}
	}
	
	public virtual bool IsMobile (){
		//작업 환경이 어떠 한가?
			return Application.platform == RuntimePlatform.Android; 
	}

}
