/*
 * Lets the player pick a tournament team by cycling through ten flags with next and back arrows.
 * Start seeds the choice from the playerteam pref and copies it into player_tournament. Every
 * click then writes the new index there and updates the shown flag. p_flage_no is static, so both
 * arrow instances share it.
 */
using UnityEngine;
[System.Serializable]
public class TournamentSelector : MonoBehaviour {
	//------------------------------------------------------------
	// BUTTONS INITIAL
	//------------------------------------------------------------
	public tournament_state BtnType = tournament_state.arrow_next;
	public GUITexture pup_guitexture;
	public GUITexture pdown_guitexture;
	public GUITexture playerflages_guitexture ;
	public GUITexture oppontflages_guitexture ;
	public Texture2D[] flages_texture2d;
	public GUITexture tounament_gui;
	public Texture2D[] tounament_text;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject loading;
	public GameObject gameobject;	
	[System.NonSerialized]
	public static int p_flage_no;
	[System.NonSerialized]
	public static int op_flage_no;
	//------
	// buttons sound
	//------
	public void btn_sound(){
		if(PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().PlayOneShot(click_BtnSound);
	}
	//------
	// bg sound
	//------
	public void swipe_sound(){
		if(BtnType == tournament_state.arrow_next && PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().PlayOneShot(swipeSound);
	}
	//------
	// startup
	//------
	public void Start () {
		swipe_sound();
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		op_flage_no = PlayerPrefs.GetInt("oppentsteam");
		// Written at once so player_tournament holds a value even if no arrow is ever clicked.
		PlayerPrefs.SetInt("player_tournament",p_flage_no);
		playerflages_guitexture.texture = flages_texture2d[p_flage_no];
	}
	//-----
	// update		
	public void Update () {
		
	}
	//-----
	// mouse click enter
	public void OnMouseEnter () {
		btn_sound();
	}
	//-----
	// mouse click exit
	public void OnMouseExit () {

	}	
	//-----
	// mouse click up 
	public void OnMouseUp () {
		action_up();
	}
	//-----
	// mouse click up 1 
	public void action_up() {
		switch(BtnType){
		case tournament_state.arrow_next:
			Debug.Log("up");
			// Wraps freely from 9 to 0 and from 0 to 9; unlike SelectionMenu, no opponent index is
			// skipped.
			if(p_flage_no < 9)
				p_flage_no++;
			else
				p_flage_no = 0;
			PlayerPrefs.SetInt("player_tournament",p_flage_no);
			playerflages_guitexture.texture =flages_texture2d[p_flage_no];
			break;
		case tournament_state.arrow_back:
			if(p_flage_no >0)
				p_flage_no--;
			else
				p_flage_no = 9;
			PlayerPrefs.SetInt("player_tournament",p_flage_no);
			playerflages_guitexture.texture =flages_texture2d[p_flage_no];
			break;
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
