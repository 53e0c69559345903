/*
 * Shows the tournament's two flags by looking up the player and opponent team numbers in
 * PlayerPrefs and indexing flages_texture2d with each.
 */
using UnityEngine;
[System.Serializable]
public class matchwith : MonoBehaviour {
	//------------------------------------------------------------
	// FLAGS INITIAL
	//------------------------------------------------------------
	public GUITexture playerflages_guitexture ;
	public GUITexture oppontflages_guitexture ;
	public Texture2D[] flages_texture2d;
	//------
	// show the tournament team and its opponent
	//------
	public void oponect_team_selection(){
		// A key never saved reads as 0, the first flag; a saved number outside the array throws.
		playerflages_guitexture.texture = flages_texture2d[PlayerPrefs.GetInt("player_tournament")];
		oppontflages_guitexture.texture = flages_texture2d[PlayerPrefs.GetInt("oponent_tournament_group1")];
	}
}
