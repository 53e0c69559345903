/*
 * Restores the tournament screen on start. If "teamselected" is 1, it shows the opponent window
 * and triggers its opponent setup; otherwise it shows team selection.
 */
using UnityEngine;

public enum tournament_state {arrow_next, arrow_back, play, back}

[System.Serializable]
public class tournament_status : MonoBehaviour {
	public GameObject window_selection_team;
	public GameObject window_matchwith; 
	
	// Use this for initialization
	public void Start () {
		if(PlayerPrefs.GetInt("teamselected") == 1){
			window_matchwith.active = true;
			window_matchwith.SendMessage("oponect_team_selection");
			window_selection_team.active = false;
		}else{
			window_matchwith.active = false;
			window_selection_team.active = true;	
		}
	
	}
}
