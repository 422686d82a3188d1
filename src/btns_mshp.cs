/*
 * Drives a button on the shop or play panel with the same mouse and touch handling as the main
 * menu buttons. levelToLoad is compared as a plain string to choose an action, and only
 * "environment" currently switches panels. Start shows the stored total_points in a GUIText. While
 * this panel is active, Escape hides it and brings the main menu back.
 */
using UnityEngine;

[System.Serializable]
public class btns_mshp : MonoBehaviour {
	/// <summary>
	/// Used only as a selector in btns_action; no scene is loaded from it.
	/// </summary>
	public string  levelToLoad;
	static public string ClickOnButtns;
	public Texture2D[] btns_texture;
	public GUITexture btns_gui;
	public AudioClip ButtonClickSound;
	private int total_points;
	public GUIText totalPoints;
	public GameObject mainmenu_window;
	public GameObject other_window;
	public GameObject itsself_window;
	
	void OnMouseEnter() 
	{
		if(PlayerPrefs.GetInt("sound") == 1){
		audio.PlayOneShot(ButtonClickSound);}
		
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
	
	void btns_action(){
		// "environment" hides itsself_window and shows other_window; "football", "shoes" and
		// "shirt" leave everything unchanged.
		if (levelToLoad == "environment")
		{
			itsself_window.SetActiveRecursively(false);
			other_window.SetActiveRecursively(true);
					
		}
		
		else if (levelToLoad == "football")
		{
		}
		else if (levelToLoad == "shoes")
		{
		}
		else if (levelToLoad == "shirt") {
		}
	}
	
	
	void Start () {
		// PlayerPrefs.GetInt returns 0 when the key has never been written, so a new player sees
		// ": 0".
		total_points = PlayerPrefs.GetInt("total_points");
		totalPoints.text = ": " + total_points.ToString();
		
	}
		
	void Update () {
		
 		if (Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; ++i) {
				var touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
		if(PlayerPrefs.GetInt("sound") == 1){
		audio.PlayOneShot(ButtonClickSound);}
					btns_gui.guiTexture.texture = btns_texture[1];
				}
				// The texture is reset on any touch end, but the action runs only if the finger
				// lifts over this GUITexture.
				if (touch.phase == TouchPhase.Ended) {
					
					if (guiTexture.HitTest(touch.position))
						btns_action();
					
					btns_gui.guiTexture.texture = btns_texture[0];
				}			
			}
		}
		// Each frame Escape swaps this panel for the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			itsself_window.SetActiveRecursively(false);
			mainmenu_window.SetActiveRecursively(true);
		}
	}
	
	 bool IsMobile() {
		return Application.platform == RuntimePlatform.Android;
		}
}
