/*
 * Closes a child window when it is tapped: after half a second it clears the shared
 * menubtns.is_child_window_show flag, which unblocks the main menu buttons and the Android Escape
 * key, then hides itself.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ChildWindowResetter : MonoBehaviour {
	
	//------------------------------------------------------------
	// reset child window flag
	//------------------------------------------------------------
	public IEnumerator reset(){
		yield return new WaitForSeconds(0.5f);
		menubtns.is_child_window_show = false;
		gameObject.SetActive(false);

	}
	//------------------------------------------------------------
	// tap on the window closes it
	//------------------------------------------------------------
	public void OnMouseUp(){
		StartCoroutine(reset());
	}
}
