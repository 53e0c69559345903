/*
 * Sets this object's GUITexture to the flag at the team number saved under playerteam, which must
 * lie within flages_texture2d.
 */
using UnityEngine;
[System.Serializable]
public class flag : MonoBehaviour {
	//------------------------------------------------------------
	// FLAG INITIAL
	//------------------------------------------------------------
	public Texture2D[] flages_texture2d;
	//------
	// show the player's team
	//------
	public void resetflage(){
		GetComponent<GUITexture>().texture = flages_texture2d[PlayerPrefs.GetInt("playerteam")];
	}
}
