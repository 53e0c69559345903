/*
 * Drives one GUITexture button, and its BtnType decides what a press does. Touches in Update, and
 * mouse callbacks on desktop, switch between a pressed texture (index 1) and a normal one (index
 * 0). They also play a click when the "sound" pref is 1. Releasing over the button starts
 * action_up, which waits one second and then swaps windows, loads a scene or shows a warning.
 * Picking a team stores a random opponent and sets "teamselected", so tournament_status reopens
 * the opponent window.
 */
using UnityEngine;
using System.Collections;

public enum tbtns_status {play_select_team, back_select_team, play_match, back_match, Adsfree, newgame}
[System.Serializable]
public class tournament_play_back : MonoBehaviour {
	public tbtns_status BtnType = tbtns_status.play_select_team;


	public GUITexture level_guitexture;
	/// <summary>
	/// Needs at least two entries: index 0 is the normal look and index 1 the pressed look.
	/// </summary>
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound, swipeSound;
	public GameObject loading;
	public GameObject window_selection_team;
	public GameObject window_matchwith;
	public GameObject window_warning;
	// Use this for initialization
	
	public void Start () {
		// Only the play_select_team button plays the swipe sound here, and only while sound is on.
		swipe_sound();
		Debug.Log("presssesd");
	}

	public void btn_sound () {
		if(PlayerPrefs.GetInt("sound") == 1){
			audio.PlayOneShot(click_BtnSound);
		}
	}

	public void swipe_sound () {
		if(BtnType == tbtns_status.play_select_team && PlayerPrefs.GetInt("sound") == 1){
			audio.PlayOneShot(swipeSound);
		}
	}


	public void Update () {

		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began){
					if (level_guitexture.HitTest(touch.position)) {
						level_guitexture.texture = level_tex2d[1];
						btn_sound();
					}
				}
				
			    if (touch.phase == TouchPhase.Ended) {
			    	if (level_guitexture.HitTest(touch.position)) {
						// begin play
						StartCoroutine (action_up());
					}
					// This runs on every ended touch, even one outside the button, so lifting a
					// finger anywhere restores the normal texture.
					level_guitexture.texture = level_tex2d[0];
			    }
			}
		}
	}

	public void OnMouseEnter ()
    {
        btn_sound();
		level_guitexture.texture = level_tex2d[1];
	}

	public void OnMouseExit () 
	{
		level_guitexture.texture = level_tex2d[0];
    }
    
    public void OnMouseUp ()
	{	
		// On phones, the touch path in Update already starts action_up, so the mouse path is
		// skipped to keep one start per press.
		if(IsMobile() == false){
			StartCoroutine (action_up());
		}
    }


	
	public IEnumerator action_up ()
	{
		
		// Every button type waits this second before acting, and Adsfree has no case, so it does
		// nothing afterwards.
		yield return new WaitForSeconds (1);
		switch (BtnType){
			case tbtns_status.play_select_team:
				matchwith();
				window_matchwith.active = true;
				window_selection_team.active = false;
				GameObject.Find("matchwith").SendMessage("oponect_team_selection");
				PlayerPrefs.SetInt("teamselected",1);
	            break;
	        case tbtns_status.back_select_team:
	            loading.active = true;
	            Application.LoadLevel("mainmenu");
	            break; 
	        case tbtns_status.play_match:
	            loading.active = true;
	            Application.LoadLevel("Football_Match");
	            break;
	        case tbtns_status.back_match:
	            loading.active = true;
	            Application.LoadLevel("mainmenu");
	            GameObject.Find("AdmobVNTISInterstitialObject").SendMessage("initializeInterstitial");
	            break; 
	        case tbtns_status.newgame:
	           window_warning.active = true;
	          break; 
		}
	}

	public bool IsMobile () {
		bool b = Application.platform == RuntimePlatform.IPhonePlayer;
		if(!b) {
			b = Application.platform == RuntimePlatform.Android;
		}
		return b;
	}

	public void matchwith () {
		int current_team = PlayerPrefs.GetInt("player_tournament");
    	// The integer Random.Range excludes its max, so opponents are 0 to 8, and the draw repeats
    	// until it differs from the player's team.
    	int random_team = Random.Range(0,9);
    	while(current_team == random_team)
		{
    		random_team = Random.Range(0,9);
		}
		PlayerPrefs.SetInt("oponent_tournament_group1",random_team);

	}	
}
