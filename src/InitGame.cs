/*
 * Builds a level from stored preferences and a text asset, applies the saved camera view, and
 * handles the Android back key. Awake chooses a map prefab from the Level preference and reads
 * Settings/Levels/<Level>. From that file's lines it creates the selected truck, the trailer, the
 * park spot and any extra objects, then links the camera, skid marks and waypoint system to the
 * truck. Start restores the camera view that Buttons saved, and Update opens the pause menu in the
 * same way as the pause button.
 */
using UnityEngine;

public class InitGame : MonoBehaviour {
	
	public GameObject PauseMenu;
	public GameObject PauseButtons;
	
	void Awake () {
		AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1);
		
		
		int Level = PlayerPrefs.GetInt("Level", 1);
		
		// Levels 1 to 10 load Training, 11 to 20 and -1 load Sehir, and 21 to 30 load Terrain; any
		// other value loads no map. Level 15, for example, takes the second branch.
		if (Level > 0 && Level <= 10) {
			UnityEngine.Object map = Instantiate(Resources.Load("Map/Training"), new Vector3(1007.887f, -0.1157436f, -1108.159f), new Quaternion(0,0,0,0));
			map.name="Training";
		}
		else if ((Level >10 && Level <= 20) || Level==-1) {
			UnityEngine.Object map = Instantiate(Resources.Load("Map/Sehir"), new Vector3(-262.6966f, 0f, -899.1019f), new Quaternion(0,0,0,0));
			map.name="Sehir";
		}
		else if (Level > 20 && Level <= 30) {
			UnityEngine.Object map = Instantiate(Resources.Load("Map/Terrain"), new Vector3(-262.6966f, -10f, -899.1019f), new Quaternion(0,0,0,0));
			map.name="Terrain";
		}
		
		TextAsset textAsset = (TextAsset) Resources.Load ("Settings/Levels/"+Level, typeof(TextAsset));
		string[] levelObjects = textAsset.text.Replace("\r",string.Empty).Split('\n');
		
		string[] tirInformation =levelObjects[0].Split(':');
		string[] trailerInformation = levelObjects[1].Split(':');
		string[] parkInformation = levelObjects[2].Split(':');
		
		/****************************/
		/****Tir initialization******/
		/****************************/
		string SelectedTruck = PlayerPrefs.GetString("SelectedTruckName", "Scania");
		
		// These float.Parse calls pass no culture, so parsing follows the device's current
		// culture.
		UnityEngine.Object tir = Instantiate(Resources.Load("TirHazir/"+SelectedTruck), new Vector3(float.Parse(tirInformation[0]), float.Parse(tirInformation[1]), float.Parse(tirInformation[2])), Quaternion.Euler(new Vector3(float.Parse(tirInformation[3]), float.Parse(tirInformation[4]), float.Parse(tirInformation[5]))));
		// The instance is named after the preference value, so the later
		// GameObject.Find(SelectedTruck) calls and ParkDetect.Start find it by that name.
		tir.name = SelectedTruck;
		Utils.ChangeTruckColor(SelectedTruck);
		/****************************/
		/**Tir initialization end***/
		/****************************/
		
		/********************************/
		/***trailer initialization******/
		/*******************************/
		
		
		
		UnityEngine.Object trailer = Instantiate (Resources.Load("TirHazir/SC Trailer"), new Vector3(float.Parse(trailerInformation[0]), float.Parse(trailerInformation[1]), float.Parse(trailerInformation[2])), Quaternion.Euler(new Vector3(float.Parse(trailerInformation[3]), float.Parse(trailerInformation[4]), float.Parse(trailerInformation[5]))));
		trailer.name = "Trailer";
		
		
		
		/********************************/
		/***trailer initialization end***/
		/*******************************/
		
		
		
		/*************************/
		/**park yeri initialize***/
		/*************************/
		if (Level > 0) {
			// Only positive levels get a park spot, although the third line is split for every
			// level.
			UnityEngine.Object parkobj = Instantiate (Resources.Load("Diger/ParkSpot"), new Vector3(float.Parse(parkInformation[0]), float.Parse(parkInformation[1]), float.Parse(parkInformation[2])), Quaternion.Euler(new Vector3(float.Parse(parkInformation[3]), float.Parse(parkInformation[4]), float.Parse(parkInformation[5]))));
			parkobj.name = "ParkSpot";
			
		}
		/****************************************/
		/*park yeri initialize end***************/
		/****************************************/
		
		
			
		
		if(levelObjects.Length >4)
		{
			// Each line from index 4 onward creates one object: a resource path, then x:y:z, then
			// three Euler angles.
			for(int i = 4; i <= levelObjects.Length-1; i++)
			{
				string[] objectInformation = levelObjects[i].Split(':');
				Instantiate (Resources.Load(objectInformation[0]), new Vector3(float.Parse(objectInformation[1]), float.Parse(objectInformation[2]), float.Parse(objectInformation[3])), Quaternion.Euler(new Vector3(float.Parse(objectInformation[4]), float.Parse(objectInformation[5]), float.Parse(objectInformation[6]))));
			}
		}
		
		//////// connect code pieces together
		try {
			// The try swallows any failure in this wiring, so a missing object skips the
			// assignments after it while Awake still goes on to DisableNavUI.
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CarCameras>().target = GameObject.Find(SelectedTruck).transform;
			GameObject.Find(SelectedTruck).GetComponent<CarDynamics>().skidmarks = GameObject.Find("Skidmarks").GetComponent<Skidmarks>();
			GameObject.Find("WaypointSystem").GetComponent<WaypointSystem>().Player = GameObject.Find(SelectedTruck);
			
			//if tutorial level then destroy the trailer waypoint
			if(Level < 0) {
				Destroy(GameObject.Find("Trailer/Waypoint"));
			}
		}catch{}
		// Also called from OnApplicationFocus.
		DisableSystemUI.DisableNavUI();
	}
	
	void  Start (){
		//If Advertisement enabled hide banner
		if (PlayerPrefs.GetInt("Ads", 1) == 1) {
			AdmobVNTIS s = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
			s.hideBanner ();
		}
		//set camera
		
		int islem = PlayerPrefs.GetInt ("Camera", -1);
		
		
		// A value of -1 means no view was saved, so the camera keeps its scene setup. A stored 3
		// wraps to 0, matching the cycle in Buttons.
		if (islem != -1) {
			
			Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
			CarCamerasController camController = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <CarCamerasController> ();
			
			if (islem == 3) {
				islem = 0;
			}
			camController.SetCamera (islem, GameObject.FindWithTag ("Truck").transform, false);
			
			if (islem == 1) {
				cam.fieldOfView = 75;
			} else {
				cam.fieldOfView = 60;
			}
		}
		
	}
	
	
	void Update() {
		
		// The timeScale check stops the pause menu from being reopened every frame while the game
		// is already frozen by a pause, crash or success.
		if(Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape) && Time.timeScale != 0) {
			Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
			cam.cullingMask &= ~(1 << LayerMask.NameToLayer("UI"));
			NGUITools.SetActive(PauseButtons, false);
			NGUITools.SetActive(PauseMenu, true);
			AudioSource[] audios = FindObjectsOfType<AudioSource>();
			foreach(AudioSource aud in audios) {
				aud.mute = true;
			}			
			Time.timeScale = 0;
		}
	}
	
	
	void OnApplicationFocus () {
		DisableSystemUI.DisableNavUI();
	}
	
}
