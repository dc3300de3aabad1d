/*
 * Ends the run when a collider tagged TruckInnerCollider enters this trigger: it hides the timer
 * and buttons, culls the UI layer, mutes all audio, shows the crash menu, may show an ad, and
 * freezes time.
 */
using UnityEngine;

public class Crash : MonoBehaviour {
	
	public GameObject CrashMenu;
	
	void Awake() {
		
        
		// When no menu is assigned in the inspector, uses the Crash child under UI Root/Menus
		// instead.
		if(CrashMenu == null) {
			GameObject Menus = GameObject.Find("UI Root/Menus");
			CrashMenu = Menus.transform.FindChild("Crash").gameObject;
		}
		
	}
	
	void OnTriggerEnter(Collider c) {
		if(c.tag == "TruckInnerCollider") {
            
            
			
			
			
			try {
				GameObject.Find ("UI Root/Timer").SetActive (false);
                GameObject.Find ("UI Root/Buttons").SetActive (false);
				Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
				cam.cullingMask &= ~(1 << LayerMask.NameToLayer("UI"));
				
				AudioSource[] audios = FindObjectsOfType<AudioSource>();
				foreach(AudioSource aud in audios) {
					aud.mute = true;
				}
				CrashMenu.SetActive(true);
			}catch{}
			try {
				if (PlayerPrefs.GetInt("Ads", 1) == 1) {
					Utils.ShowAd ();
				}
			}
			catch{	}

			
			// This sits outside both try blocks, so the game freezes even if a UI lookup or the ad
			// call throws.
			Time.timeScale = 0;
		}
	}
	
}
