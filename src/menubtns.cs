/*
 * Handles the main menu buttons, with each instance acting by its BtnType. Play, setting and
 * tournament play the slide-out animations and wait 1.4 seconds before moving on; credit and help
 * open a child window; the store buttons open web pages. Input comes from touches in Update on
 * mobile and from OnMouseUp elsewhere, and both start the action_up coroutine. The static
 * is_child_window_show flag is set here when a child window opens and cleared by
 * ChildWindowResetter; while it is set, it blocks every button and the Android back key.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class menubtns : MonoBehaviour {

	//------------------------------------------------------------
	// BUTTONS INITIAL
	//------------------------------------------------------------
	public Btn BtnType = Btn.Play;
	public GUITexture level_guitexture ;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject selection_team;
	public GameObject gameobject;
	public GameObject window_exit;  
	
	[System.NonSerialized]
	public static bool is_child_window_show ;
	[System.NonSerialized]
	public static bool leadbolt_fre;
	//------------------------------------------------------------
	// start
	//------------------------------------------------------------
	public void Start () {
		//------------------------------------------------------------
		// sound manage
		if(!PlayerPrefs.HasKey("playerteam")){
			PlayerPrefs.SetInt("playerteam", 4);
			PlayerPrefs.SetInt("oppentsteam", 1);
		}
		
		if(!PlayerPrefs.HasKey("sound")){
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("Music", 1);
			// Tells the object named GameObject to start music, now that Music is 1.
			GameObject.Find("GameObject").SendMessage("music_on");
		}
		//------------------------------------------------------------
		// child window hidden by default
		is_child_window_show = false;
		swipe_sound();
	}
	//------------------------------------------------------------
	// BTNS SOUND
	public void btn_sound(){
		if(PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().PlayOneShot(click_BtnSound);
		Debug.Log("PlayerPrefs.GetInt(Speaker)   = "+ PlayerPrefs.GetInt("Speaker") );
	}
	//------------------------------------------------------------
	// swipe sound
	public void swipe_sound(){
		if(BtnType==Btn.Play && PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().PlayOneShot(swipeSound);
	}
	//------------------------------------------------------------
	// update		
	public void Update () {
		
		if (Input.touchCount > 0) {
			for(int i = 0; i < Input.touches.Length; i++){
				// A touch beginning over the button shows the pressed texture; a touch ending over
				// it runs the action, and any ended touch restores the normal texture.
				if(Input.touches[i].phase == TouchPhase.Began)
					if(level_guitexture.HitTest(Input.touches[i].position))
						level_guitexture.texture = level_tex2d[1];
				if(Input.touches[i].phase == TouchPhase.Ended){
					if(level_guitexture.HitTest(Input.touches[i].position))
						StartCoroutine(action_up());
					level_guitexture.texture = level_tex2d[0];
				}
			}
		}
		//-----
		// esc pressed on android
		if(BtnType ==Btn.Play && Application.platform == RuntimePlatform.Android && Input.GetKeyUp (KeyCode.Escape) && !is_child_window_show){
			Application.Quit();
			
		}
		
		
	}
	//-----
	// mouse click enter
	public void OnMouseEnter () {
		btn_sound();
		level_guitexture.texture = level_tex2d[1];
	}
	//-----
	// mouse click exit
	public void OnMouseExit () {
		level_guitexture.texture = level_tex2d[0];
	}
	//-----
	// mouse click up
	public void OnMouseUp () {
		// On Android and iPhone the touch loop in Update starts the action instead, so skipping it
		// here keeps one tap from running it twice.
		if(!IsMobile())
			StartCoroutine(action_up());
		
	}
	//-----
	// mouse click up 1 
	public IEnumerator action_up() {
		
		// While a child window is open, every button does nothing.
		if(!is_child_window_show){
			switch(BtnType)
			{
			case Btn.Play:
				swipe_sound();
				
				GameObject.Find("GameObject/btn_play").GetComponent<Animation>().Play("btn_play_selector");
				GameObject.Find("GameObject/btn_team").GetComponent<Animation>().Play("btn_team_selector");
				GameObject.Find("GameObject/btn_setting").GetComponent<Animation>().Play("btn_setting_selector");
				// Waits for the slide-out clips, then hides the menu root and shows team
				// selection; is_tounament_match 0 marks a normal match.
				yield return new WaitForSeconds(1.4f);
				
				GameObject.Find("GameObject").SetActive(false);
				PlayerPrefs.SetInt("is_tounament_match",0);
				selection_team.SetActive(true);
				
				break;
			case Btn.Credit:
				
				gameobject.SetActive(true);
				// Set after the window is shown, so later taps stay blocked until
				// ChildWindowResetter clears the flag.
				is_child_window_show = true;
				Debug.Log("credit");
				break;
			case Btn.Helps:
				
				gameobject.SetActive(true);
				is_child_window_show = true;
				Debug.Log("help");
				break;
			case Btn.MoreGames:
				
				Application.OpenURL("https://play.google.com/store/search?q=examplestudio");
				break;
			case Btn.AdsFree:
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game");
				break;
			case Btn.Setting:
				swipe_sound();
				GameObject.Find("GameObject/btn_play").GetComponent<Animation>().Play("btn_play_selector");
				GameObject.Find("GameObject/btn_team").GetComponent<Animation>().Play("btn_team_selector");
				GameObject.Find("GameObject/btn_setting").GetComponent<Animation>().Play("btn_setting_selector");
				yield return new WaitForSeconds(1.4f);
				// Unlike Play, this case leaves the menu root active and does not write the match
				// flag.
				selection_team.SetActive(true);
				break;
				
			case Btn.Tournament:
				swipe_sound();
				GameObject.Find("GameObject/btn_play").GetComponent<Animation>().Play("btn_play_selector");
				GameObject.Find("GameObject/btn_team").GetComponent<Animation>().Play("btn_team_selector");
				GameObject.Find("GameObject/btn_setting").GetComponent<Animation>().Play("btn_setting_selector");
				yield return new WaitForSeconds(1.4f);
				Application.LoadLevel("tournament");
				// The value 2 marks the match as a tournament.
				PlayerPrefs.SetInt("is_tounament_match",2);
				break;	
				
			case Btn.rateus:
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game");
				break;
				
				
			}
		}
	}
	//-----
	// IS MOUSE OR TOUCH
	public bool IsMobile(){
		// Check platform
		
		bool ret = (Application.platform == RuntimePlatform.Android);
		// True only on Android or iPhone.
		if (!ret)
		{
			ret = (Application.platform == RuntimePlatform.IPhonePlayer);
		}
		return ret;
	}
}
