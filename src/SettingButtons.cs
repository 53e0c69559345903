/*
 * Each instance is one arrow on the settings screen: Btn_Name picks the setting (music, sound,
 * difficulty or match time) and BtnType picks the direction. The settings live in PlayerPrefs, and
 * btn_texture is indexed by the stored value, so the label follows the saved setting. Start calls
 * btns_setting to show the saved value and, for music, to tell the object named Camera to start or
 * stop. Each click then updates the value and the texture, and for music it messages Camera as
 * well.
 */
using UnityEngine;
[System.Serializable]
public class SettingButtons : MonoBehaviour {
	//------------------------------------------------------------
	// BUTTONS INITIAL
	//------------------------------------------------------------
	public GUITexture btn_gui ;
	/// <summary>
	/// For Music and Sound, entry 0 shows on and entry 1 shows off; for Difficulty and time,
	/// entries 0 to 2 and 0 to 3 match the stored values.
	/// </summary>
	public Texture2D[] btn_texture;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject loading;
	public GameObject gameobject;	
	public btns_name Btn_Name = btns_name.time;
	public settingbtns BtnType = settingbtns.back;
	//------
	// buttons sound
	//------
	public void btn_sound(){
		if(PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().PlayOneShot(click_BtnSound);
	}
	//------
	// startup

	public void Start () {
		btns_setting();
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
		switch(Btn_Name){
		case btns_name.Music:
			music();
			break;
		case btns_name.Sound:
			sound();
			break;
		case btns_name.Difficulty:
			difficulty();
			break;
		case btns_name.time:
			timef();
			break;
		}
	}
	//-----
	// music on/off
	public void music(){
		// Both directions toggle the same way, because on/off has only two states.
		switch(BtnType){
		case settingbtns.back:
			// The pref is written before music_off is sent, because a receiver such as
			// musicplay.music_off stops playback only when Music already reads 0.
			if(PlayerPrefs.GetInt("Music")==1 )
			{
				PlayerPrefs.SetInt("Music",0);
				btn_gui.texture = btn_texture[1];
				GameObject.Find("Camera").SendMessage("music_off");
			}
			else
			{
				PlayerPrefs.SetInt("Music",1);
				btn_gui.texture = btn_texture[0];
				GameObject.Find("Camera").SendMessage("music_on");
			}
			break;
		case settingbtns.next:
			if(PlayerPrefs.GetInt("Music")==1 )
			{
				PlayerPrefs.SetInt("Music",0);
				btn_gui.texture = btn_texture[1];
				GameObject.Find("Camera").SendMessage("music_off");
			}
			else
			{
				PlayerPrefs.SetInt("Music",1);
				btn_gui.texture = btn_texture[0];
				GameObject.Find("Camera").SendMessage("music_on");
			}
			break;
		}
	}
	//----------------
	// sound on/off
	//----------------
	public void sound(){
		switch(BtnType){
		case settingbtns.back:
			if(PlayerPrefs.GetInt("sound")==1)
			{
				PlayerPrefs.SetInt("sound",0);
				btn_gui.texture = btn_texture[1];
			}
			else
			{
				PlayerPrefs.SetInt("sound",1);
				btn_gui.texture = btn_texture[0];
			}
			break;
		case settingbtns.next:
			if(PlayerPrefs.GetInt("sound")==1)
			{
				PlayerPrefs.SetInt("sound",0);
				btn_gui.texture = btn_texture[1];
			}
			else
			{
				PlayerPrefs.SetInt("sound",1);
				btn_gui.texture = btn_texture[0];
			}
			break;
		}
		
	}
	//----------
	// difficulty
	//------------
	public void difficulty(){
		// Cycles through 0, 1 and 2 with wrap-around. Example: back from 0 gives 2; next from 2
		// gives 0.
		int i = PlayerPrefs.GetInt("difficulty");
		switch(BtnType){
		case settingbtns.back:
			if(i>0)
				i--;
			else
				i=2;
			btn_gui.texture = btn_texture[i];
			PlayerPrefs.SetInt("difficulty",i);
			break;
		case settingbtns.next:
			if(i<2)
				i++;
			else
				i=0;
			btn_gui.texture = btn_texture[i];
			PlayerPrefs.SetInt("difficulty",i);
			break;
		}
	}
	//-----
	// time mode 
	//----------
	public void timef(){
		// Cycles through 0 to 3 with wrap-around, so btn_texture needs four entries here; back
		// from 0 gives 3.
		int i = PlayerPrefs.GetInt("time");
		switch(BtnType){
		case settingbtns.back:
			if(i>0)
				i--;
			else
				i=3;
			btn_gui.texture = btn_texture[i];
			PlayerPrefs.SetInt("time",i);
			break;
		case settingbtns.next:
			if(i<3)
				i++;
			else
				i=0;
			btn_gui.texture = btn_texture[i];
			PlayerPrefs.SetInt("time",i);
			break;
		}
	}
	//----------
	// buttons setting
	//-------------
	public void btns_setting(){
		switch(Btn_Name){
		case btns_name.Music:
			// Tests ==0 rather than ==1, so any stored value other than 0 is shown as on.
			if(PlayerPrefs.GetInt("Music")==0 )
			{
				btn_gui.texture = btn_texture[1];
				GameObject.Find("Camera").SendMessage("music_off");
			}
			else
			{
				btn_gui.texture = btn_texture[0];
				GameObject.Find("Camera").SendMessage("music_on");
			}
			break;
		case btns_name.Sound:
			if(PlayerPrefs.GetInt("sound")==0)
				btn_gui.texture = btn_texture[1];
			else
				btn_gui.texture = btn_texture[0];
			break;
		case btns_name.Difficulty:
			// The index comes straight from the pref, so the stored value must fit within
			// btn_texture.
			btn_gui.texture = btn_texture[PlayerPrefs.GetInt("difficulty")];
			break;
		case btns_name.time:
			btn_gui.texture = btn_texture[PlayerPrefs.GetInt("time")];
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
