/*
 * Plays or stops this object's AudioSource according to the Music pref, and answers the music_on
 * and music_off messages that the menu buttons send.
 */
using UnityEngine;
[System.Serializable]
public class musicplay : MonoBehaviour {
	//------------------------------------------------------------
	// start
	//------------------------------------------------------------	
	public void Start () {
		GetComponent<AudioSource>().Stop();
		music_on();
	}
	//------------------------------------------------------------
	// music on
	//------------------------------------------------------------
	public void music_on(){
		if(PlayerPrefs.GetInt("Music")==1)
			GetComponent<AudioSource>().Play();
		else 
			GetComponent<AudioSource>().Stop();
	}
	//------------------------------------------------------------
	// music off
	//------------------------------------------------------------
	public void music_off(){
		// Stops only when the pref already reads 0, so senders must write the pref before sending
		// this message.
		if(PlayerPrefs.GetInt("Music")==0)
			GetComponent<AudioSource>().Stop();
	}
}
