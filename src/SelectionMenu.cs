/*
 * Drives the team selection screen. Each instance is one arrow button, chosen by BtnType, that
 * steps the player's or the opponent's team index through ten flags. Both indices are static, so
 * every arrow shares them; they are loaded from the playerteam and oppentsteam PlayerPrefs keys
 * and written back on each click. A click in action_up changes the index, starts the out animation
 * and sets that side's state. Update then polls that state every frame: when the out clip ends it
 * swaps the flag texture and plays the in clip, and further clicks on that button are ignored
 * until its state returns to Default.
 */
using UnityEngine;
[System.Serializable]
public class SelectionMenu : MonoBehaviour {
	//------------------------------------------------------------
	// BUTTONS INITIAL
	//------------------------------------------------------------
	public click_state BtnType = click_state.p_up;
	public GUITexture pup_guitexture;
	public GUITexture pdown_guitexture;
	public GUITexture playerflages_guitexture ;
	public GUITexture oppontflages_guitexture ;
	/// <summary>
	/// Indexed directly by p_flage_no and op_flage_no, which stay in 0 to 9, so it needs at least
	/// ten textures.
	/// </summary>
	public Texture2D[] flages_texture2d;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject loading;
	public GameObject gameobject;	
	[System.NonSerialized]
	public static int p_flage_no;
	[System.NonSerialized]
	public static int op_flage_no;
	/// <summary>
	/// Per-instance animation stage for the player side; only the instance whose arrow was clicked
	/// leaves Default.
	/// </summary>
	public click_state_player state_player = click_state_player.Default;
	public click_state_oppont state_oppont = click_state_oppont.Default;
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
		if(BtnType == click_state.p_up && PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().PlayOneShot(swipeSound);
	}
	//------
	// startup
	public void Start () {
		swipe_sound();
		// GetInt returns 0 for a missing key, so without saved teams both sides would start at
		// flag 0; menubtns.Start seeds 4 and 1 on first run.
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		op_flage_no = PlayerPrefs.GetInt("oppentsteam");
		
		
		playerflages_guitexture.texture = flages_texture2d[p_flage_no];
		oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
		
	}
	//-----
	// update		
	public void Update () {
		// up and up_d wait for the out clip to finish before swapping the texture, so the new flag
		// appears only while it is hidden; down and down_d then wait for the in clip before
		// returning to Default.
		switch(state_player){
		case click_state_player.Default:
			break;
		case click_state_player.up:
			if(!GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_out")){
				playerflages_guitexture.texture = flages_texture2d[p_flage_no];
				GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_in");
				state_player = click_state_player.down;
			}
			break;
		case click_state_player.down:
			if(!GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_in"))
				state_player = click_state_player.Default;
			break;
		case click_state_player.up_d:
			if(!GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_outdown")){
				playerflages_guitexture.texture = flages_texture2d[p_flage_no];
				GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_indown");
				state_player = click_state_player.down_d;
			}
			break;
		case click_state_player.down_d:
			if(!GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_indown"))
				state_player = click_state_player.Default;
			break;
		}
		//----------------
		// oppont
		//-----------------
		switch(state_oppont){
		case click_state_oppont.Default:
			break;
		case click_state_oppont.up:
			if(!GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_out")){
				oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
				GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_in");
				state_oppont = click_state_oppont.down;
			}
			break;
		case click_state_oppont.down:
			if(!GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_in"))
				state_oppont = click_state_oppont.Default;
			break;
		case click_state_oppont.up_d:
			if(!GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_outdown")){
				oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
				GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_indown");
				state_oppont = click_state_oppont.down_d;
			}
			break;
		case click_state_oppont.down_d:
			if(!GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_indown"))
				state_oppont = click_state_oppont.Default;
			break;
		}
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
		case click_state.p_up:
			
			Debug.Log("up");
			// A click during a running sequence is dropped, so the index cannot change twice
			// before the texture swap.
			if(state_player == click_state_player.Default)
			{
				// Steps forward past the opponent's index so the two sides never share a flag.
				// Example: p 3, op 4 takes the else branch and gives 5; p 9, op 0 wraps to 1
				// because 0 is taken; p 8, op 9 skips 9 and wraps to 0.
				if(op_flage_no != p_flage_no+1){
					if(p_flage_no < 9)
						p_flage_no++;
					else
				    if(op_flage_no == 0)
						p_flage_no = 1;
					else 
						p_flage_no = 0;
				}
				else{
					if(p_flage_no < 8)
						p_flage_no += 2;
					else
				    	if(op_flage_no == 0)
							p_flage_no = 1;
					else 
						p_flage_no = 0;
				}
				
				state_player = click_state_player.up;
				PlayerPrefs.SetInt("playerteam",p_flage_no);
				// The choice is saved at once, while the texture swap waits for Update; the object
				// named flag is then sent resetflage.
				GameObject.Find("flag").SendMessage("resetflage");
				GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
				
			}
			break;
		case click_state.p_down:
			
			if(state_player == click_state_player.Default){
				// Mirror of the up case going backwards, again skipping the opponent's index.
				// Example: p 5, op 4 gives 3; p 0, op 9 wraps to 8; p 1, op 0 skips 0 and wraps to
				// 9.
				if(op_flage_no != p_flage_no-1)
				{
					if(p_flage_no > 0)
						p_flage_no--;
					else
						if(op_flage_no == 9)
							p_flage_no = 8;
					else 
						p_flage_no = 9;
				}
				else 
				{
					if(p_flage_no > 1)
						p_flage_no-=2;
					else
						if(op_flage_no == 9)
							p_flage_no = 8;
					else 
						p_flage_no = 9;
				}
				
				state_player = click_state_player.up_d;
				PlayerPrefs.SetInt("playerteam",p_flage_no);
				GameObject.Find("flag").SendMessage("resetflage");
				GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_outdown");
			}
			break;
		case click_state.op_up:
			Debug.Log("up");
			if(state_oppont == click_state_oppont.Default)
			{
				// Same rules with the roles swapped, so the opponent steps forward past the
				// player's index.
				if(p_flage_no != op_flage_no+1)
				{
					if(op_flage_no < 9)
						op_flage_no++;
					else
						if(p_flage_no == 0)
							op_flage_no = 1;
					else 
						op_flage_no = 0;
				}
				else 
				{
					if(op_flage_no < 8)
						op_flage_no += 2;
					else
						if(p_flage_no == 0)
							op_flage_no = 1;
					else 
						op_flage_no = 0;
				}
				
				
				
				state_oppont = click_state_oppont.up;
				PlayerPrefs.SetInt("oppentsteam",op_flage_no);
				GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
				
			}
			break;
		case click_state.op_down:
			if(state_oppont == click_state_oppont.Default)
			{
				// Backward step for the opponent, skipping the player's index and wrapping from 0
				// to 9, or to 8 when the player holds 9.
				if(p_flage_no != op_flage_no-1)
				{
					if(op_flage_no > 0)
						op_flage_no--;
					else
						if(p_flage_no == 9)
							op_flage_no = 8;
					else 
						op_flage_no = 9;
				}
				else 
				{
					if(op_flage_no > 1)
						op_flage_no-=2;
					else
						if(p_flage_no == 9)
							op_flage_no = 8;
					else 
						op_flage_no = 9;
				}
				
				state_oppont = click_state_oppont.up_d;
				PlayerPrefs.SetInt("oppentsteam",op_flage_no);
				GameObject.Find("flag").SendMessage("resetflage");
				GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_outdown");
				
			}
			break;
		}
		
	}
	//-----
	// IS MOUSE OR TOUCH
	public bool IsMobile(){
		// Check platform
		
		bool ret = (Application.platform == RuntimePlatform.Android);
		// Returns true only for Android or iPhone players; every other platform, including the
		// editor, counts as mouse input.
		if (!ret)
		{
			ret = (Application.platform == RuntimePlatform.IPhonePlayer);
		}
		return ret;
	}
}
