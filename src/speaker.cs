/*
 * Toggles the sound pref from a speaker icon, showing texture 0 when sound is on and texture 1
 * when it is off, and sends music_on or music_off to the object named GameObject.
 */
using UnityEngine;
[System.Serializable]
public class speaker : MonoBehaviour {
	//------------------------------------------------------------
	// BUTTONS INITIAL
	//------------------------------------------------------------
	public GUITexture guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;

	//-----
	// startup
	public void Start () {
		//------------------------------------------------------------
		// sound manage
		if(!PlayerPrefs.HasKey("sound")){
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("Music", 1);
			GameObject.Find("GameObject").SendMessage("music_on");
		}
		if(PlayerPrefs.GetInt("sound")==1)
			guitexture.texture = level_tex2d[0];
		else 
			guitexture.texture = level_tex2d[1];
	}
	
	//-----
	// mouse click up
	public void OnMouseUp () {
		if(PlayerPrefs.GetInt("sound")==1)
		{
			guitexture.texture = level_tex2d[1];
			PlayerPrefs.SetInt("sound", 0);
			// The click is played directly rather than checked against the pref, so it is heard
			// when sound is turned off but not when it is turned on.
			GetComponent<AudioSource>().PlayOneShot(click_BtnSound);
			GameObject.Find("GameObject").SendMessage("music_off");
		}
		else 
		{
			guitexture.texture = level_tex2d[0];
			PlayerPrefs.SetInt("sound", 1);
			GameObject.Find("GameObject").SendMessage("music_on");
		}
	}
}
