//------------------------------------------------------------
// STAND-IN FOR THE ADMOB INTERSTITIAL PLUG-IN: no ad service here,
// it only prints that an interstitial was asked for
//------------------------------------------------------------
using UnityEngine;

public class AdmobVNTISInterstitial : MonoBehaviour {
	public void initializeInterstitial(){
		System.Console.WriteLine("ad: interstitial asked for (stand-in, no ad shown)");
	}
}
