/*
 * Sets up the start scene. Awake applies the saved volume and removes the ad objects when the Ads
 * preference is 0. Start relabels buttons from saved preferences and signs in to Google Play Games
 * again if the player signed in before. It then spawns the selected truck prefab and moves the
 * floor plane for some models, and regaining focus reruns DisableNavUI.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System;

public class Init : MonoBehaviour
{
	void Awake(){
		AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1);
		
		if(PlayerPrefs.GetInt("Ads", 1) == 0){		
			Destroy(GameObject.Find("AdmobMIRETRAObject"));		
			Destroy(GameObject.Find("AdmobMIRETRAInterstitialObject"));		
		}
	}
	// Use this for initialization
	void Start (){	
		
		if(PlayerPrefs.GetInt("Signed", 0) == 1)
		{
			GameObject.Find("UI Root/SignIn/Label").GetComponent<UILabel>().text = "Achievements";
		
			// Activate the Google Play Games platform
			PlayGamesPlatform.Activate();
			 
			Social.localUser.Authenticate((bool success) => {
			return;
			});
		}
		
		if(PlayerPrefs.GetInt("Ads", 1) == 0){
			GameObject.Find("UI Root/RemoveAds/Label").GetComponent<UILabel>().text = "Buy Coins";
		}
						
		DisableSystemUI.DisableNavUI();
		
		//load truck
		string truckName = PlayerPrefs.GetString("SelectedTruckName","Scania");
		UnityEngine.Object tir_obj =  Instantiate(
						Resources.Load("Tir/" + truckName), 
						new Vector3(0,0,0), 
						new Quaternion(0,0,0,0));
		// Renamed so that the Find below locates it, since Unity gives instantiated copies a
		// "(Clone)" suffix.
		tir_obj.name = truckName;
	
		GameObject tir = GameObject.Find(truckName);		
		tir.GetComponent<BoxCollider>().enabled = false;
		
		Utils.ChangeTruckColor(truckName);					
		
		// Only these three trucks move the plane; every other truck keeps its scene position.
		if(truckName == "MackYeni" || truckName == "Mack" || truckName == "DayCab"){
			GameObject plane = GameObject.Find("Plane");
			if(truckName == "MackYeni")
				plane.transform.position = new Vector3(-0.2169384f, -1.023559f, 0.2106532f);
			else if(truckName == "Mack")
				plane.transform.position = new Vector3(-0.2169384f, -1.023559f, 0.003743544f);
			else if(truckName == "DayCab")
				plane.transform.position = new Vector3(-0.1132015f, -1.023559f, -0.2129761f);		
		}		
	}		
	
	private void OnApplicationFocus()
	{		
		DisableSystemUI.DisableNavUI();	
	}
}
