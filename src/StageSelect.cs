/*
 * Builds the stage select screen. It shows the banner ad when ads are on, then clones a template
 * button into three stage tables of ten levels each. Each button gets its number, target level,
 * lock and star sprite from saved star counts. On Android, Escape loads TruckSelect from this
 * scene and StageSelect from any other scene.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {

	private void Start(){
		
		if(PlayerPrefs.GetInt("Ads", 1) == 1){
			AdmobMIRETRA adsSystem = (AdmobMIRETRA)GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA");			
			adsSystem.showBanner();	
		}
		
		
		//instantiate 30 levels
		GameObject root = GameObject.Find("UI Root");
		for(int i = 1;i <= 3;i++){			
			Transform levels = root.transform.FindChild("Stage"+i+"/Table");
			Transform level = root.transform.FindChild("Stage"+i+"/Table/0");
			
			bool foundLock = false;
			
			for(int n = 1;n <= 10;n++){
				// Levels are numbered across stages, so stage 2, button 3 is level 13.
				int levelID = n + (i - 1) * 10;
				int level_star = PlayerPrefs.GetInt("Level" + levelID + "Star", 0); 
				Transform levelButton = Instantiate(level) as Transform;
				levelButton.name = n.ToString();
				levelButton.parent = levels;
				levelButton.position = new Vector3(0,0,0);
				levelButton.localScale = new Vector3(1, 1, 1);
				
				levelButton.FindChild("Label").GetComponent<UILabel>().text = n.ToString();	
				LoadLevelOnClick lvlClick =levelButton.GetComponent<LoadLevelOnClick>();
				lvlClick.level = levelID;
				
				levelButton.gameObject.SetActive(true);
				
				if(level_star == 0){	
					if(levelID == 1){
						Destroy(levelButton.FindChild("lock").gameObject);									
					}
					
					// If a stage's first level is starless, it opens only when the previous level
					// has stars. Otherwise the first starless level after starred ones opens, and
					// foundLock keeps the rest of the stage locked.
					if(n == 1){
						if(PlayerPrefs.GetInt("Level" + (levelID - 1) + "Star", 0) != 0)
							foundLock = false;
						else foundLock = true;
					}
					if(foundLock == false){
						Destroy(levelButton.FindChild("lock").gameObject);					
						foundLock = true;
					}
					else if(levelID != 1) {
						// Locked buttons lose their level loader and click sound components.
						Destroy(lvlClick);						
						Destroy(levelButton.GetComponent<UIPlaySound>());
					}				
				}else{
					Destroy(levelButton.FindChild("lock").gameObject);
					levelButton.FindChild("star").GetComponent<UISprite>().spriteName = "star" + level_star.ToString();
				}
			}
		}		
	}	
	
	private void OnApplicationFocus()
	{		
		DisableSystemUI.DisableNavUI();	
	}


	 
	void Update () 
	{	
		if (Application.platform == RuntimePlatform.Android) 
		{ 		
			if (Input.GetKey(KeyCode.Escape)) 
			{  		
				if(Application.loadedLevelName == "StageSelect")
					Application.LoadLevel("TruckSelect");
				else
					Application.LoadLevel("StageSelect");
				
				return;
			}	
		}		
	}
}
