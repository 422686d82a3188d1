/*
 * Toggles the persistent "sound" preference between 1 and 0 and keeps the button image in step. It
 * then tells the object named "music" to start or stop playback through its musiconoff method.
 * Start applies the first-run default and picks the image from the stored value. Texture 0 means
 * sound on and texture 1 means sound off. A mouse release is used off Android, and a touch that
 * ends over the GUITexture is used on Android.
 */
using UnityEngine;

[System.Serializable]
public class btns_sound : MonoBehaviour {
    
    static public string ClickOnButtns;
    
    public Texture2D[] btns_texture;

    public GUITexture btns_gui;

    public AudioClip ButtonClickSound;
	
 	/// <summary>
 	/// The dangling else binds to the inner if, so the whole toggle sits under the !IsMobile check.
 	/// </summary>
 	void OnMouseUp() {
		if (!IsMobile()) 
		
		 if (PlayerPrefs.GetInt("sound") == 1){
       PlayerPrefs.SetInt("sound",0);
        btns_gui.guiTexture.texture = btns_texture[1]; }
       else {
         PlayerPrefs.SetInt("sound",1);
         btns_gui.guiTexture.texture = btns_texture[0]; }
		// SendMessage needs an active GameObject named "music" in the scene.
		if (!IsMobile())
			GameObject.Find("music").SendMessage("musiconoff");
    }
	
	void Start(){
		
		if (PlayerPrefs.GetInt("is_first_time_game_star") == 0)
		{
			PlayerPrefs.SetInt("is_first_time_game_star",1);
			PlayerPrefs.SetInt("sound",1);
		}
		
		
		if (PlayerPrefs.GetInt("sound") == 1)
         btns_gui.guiTexture.texture = btns_texture[0];
         else
         btns_gui.guiTexture.texture = btns_texture[1];
	}
	void Update () {
		if (Input.touchCount > 0) {
				for (var i = 0; i < Input.touchCount; ++i) {
				var touch = Input.GetTouch(i);
				// The click sound plays on touch-down only if sound was already on before the
				// toggle.
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
					if(PlayerPrefs.GetInt("sound") == 1){
					audio.PlayOneShot(ButtonClickSound);
					}
				}
				// Unlike the menu buttons, a touch that ends off the button leaves the image
				// untouched.
				if (touch.phase == TouchPhase.Ended) {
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
