/*
 * Works the same way as btns_sound as a second copy of the sound toggle. Each click or touch
 * release flips the "sound" preference, swaps the image (0 means on, 1 means off) and sends
 * "musiconoff" to the object named "music". Start sets the first-run default and shows the image
 * for the stored state.
 */
using UnityEngine;

[System.Serializable]
public class btns_sound1 : MonoBehaviour {
    
    static public string ClickOnButtns;
    
    public Texture2D[] btns_texture;
    
    public GUITexture btns_gui;

    public AudioClip ButtonClickSound;
	
	/// <summary>
	/// Off Android the whole if/else is guarded by the first check, because the else pairs with the
	/// inner if.
	/// </summary>
	void OnMouseUp() {
		if (!IsMobile()) 
		
		 if (PlayerPrefs.GetInt("sound") == 1){
       PlayerPrefs.SetInt("sound",0);
        btns_gui.guiTexture.texture = btns_texture[1]; }
       else {
         PlayerPrefs.SetInt("sound",1);
         btns_gui.guiTexture.texture = btns_texture[0]; }
		if (!IsMobile())
			GameObject.Find("music").SendMessage("musiconoff");
    }
	
	void Start(){
		
		if (PlayerPrefs.GetInt("is_first_time_game_star") == 0)
		{
			PlayerPrefs.SetInt("is_first_time_game_star",1);
			PlayerPrefs.SetInt("sound",1);
		}
		// Reading the preference after the first-run block means a new player starts on texture 0.
		if (PlayerPrefs.GetInt("sound") == 1)
         btns_gui.guiTexture.texture = btns_texture[0];
         else
         btns_gui.guiTexture.texture = btns_texture[1];
	}
	void Update () {
		if (Input.touchCount > 0) {
				for (var i = 0; i < Input.touchCount; ++i) {
				var touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
					if(PlayerPrefs.GetInt("sound") == 1){
					audio.PlayOneShot(ButtonClickSound);
					}
				}
				if (touch.phase == TouchPhase.Ended) {
					// Only a release over this GUITexture toggles; the touch-down sound plays
					// beforehand, using the old setting.
					if (guiTexture.HitTest(touch.position)) {
				if (PlayerPrefs.GetInt("sound") == 1){
       			PlayerPrefs.SetInt("sound",0);
        		btns_gui.guiTexture.texture = btns_texture[1]; }
      		 	else {
         		PlayerPrefs.SetInt("sound",1);
         		btns_gui.guiTexture.texture = btns_texture[0]; }
				GameObject.Find("music").SendMessage("musiconoff");
					}
				}
			}
		}
	}
	
	 bool IsMobile() {
		return Application.platform == RuntimePlatform.Android;
		}
}
