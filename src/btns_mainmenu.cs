/*
 * Drives one main-menu button that works with both the mouse and touch. The mouse path is used
 * only when not running on Android. Touching or hovering shows btns_texture[1]. Releasing restores
 * btns_texture[0] and, if the release lands on this object's GUITexture, runs btns_action. btnType
 * picks which panel replaces the main menu, or quits. The click sound plays only while the shared
 * "sound" preference is 1.
 */
using UnityEngine;

[System.Serializable]
public class btns_mainmenu : MonoBehaviour {
	public string btnType;
	static public string ClickOnButtns;
	/// <summary>
	/// Index 0 is the idle look and index 1 the highlighted look, so the array needs at least two
	/// entries.
	/// </summary>
	public Texture2D[] btns_texture;
	public GUITexture btns_gui;
	public AudioClip ButtonClickSound;
	public GameObject mainmenu_window;
	public GameObject playmenu_window;
	public GameObject shop_window;
	
	void OnMouseEnter() 
	{
		if(PlayerPrefs.GetInt("sound") == 1){
		audio.PlayOneShot(ButtonClickSound);}
		
		// On Android the touch loop in Update handles highlighting, so the mouse hover swap is
		// skipped there.
		if (!IsMobile())
			btns_gui.guiTexture.texture = btns_texture[1];
	}
	void OnMouseExit() 
	{
		if (!IsMobile())
			btns_gui.guiTexture.texture = btns_texture[0];
	}
	
	void OnMouseUp() {
		if (!IsMobile()) 
			btns_action();
	}
	
	void Start(){
		// On the first run the flag key reads as 0, so sound is switched on once and the flag is
		// set so later starts keep the player's choice.
		if (PlayerPrefs.GetInt("is_first_time_game_star") == 0)
		{
			PlayerPrefs.SetInt("is_first_time_game_star",1);
			PlayerPrefs.SetInt("sound",1);
		}
	}
	void btns_action(){
		
		// Any btnType other than "play", "shop" or "quit" makes a click do nothing.
		if (btnType == "play")
		{
			mainmenu_window.SetActiveRecursively(false);
			playmenu_window.SetActiveRecursively(true);
		}
		
		else if (btnType == "shop")
		{
			mainmenu_window.SetActiveRecursively(false);
			shop_window.SetActiveRecursively(true);
		}
		else if (btnType == "quit") {
			Application.Quit();
			Debug.Log("quit");
		}
	}
		
	void Update () {
		if (Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; ++i) {
				var touch = Input.GetTouch(i);
				// The hit test uses this object's GUITexture, while the texture swap below goes to
				// btns_gui.
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
			if (PlayerPrefs.GetInt("sound") == 1){
			audio.PlayOneShot(ButtonClickSound);}
					
					btns_gui.guiTexture.texture = btns_texture[1];
				}
				// Every ended touch resets the texture, even one that lifts elsewhere, so a drag
				// off the button clears the highlight without firing.
				if (touch.phase == TouchPhase.Ended) {
					
					if (guiTexture.HitTest(touch.position))
						btns_action();
					
					btns_gui.guiTexture.texture = btns_texture[0];
				}			
			}
		}
		// Escape quits the app from any screen where this button is active.
		if (Input.GetKeyDown (KeyCode.Escape)) {
            Application.Quit();}
	}
	
	bool IsMobile() {
		return Application.platform == RuntimePlatform.Android;
		}
}
