/*
 * Handles clicks on NGUI buttons by switching on the Button string set in the inspector. The
 * button can pause, continue, restart, advance the level or cycle the camera view. Pause and
 * continue mirror each other: each hides or shows the UI layer on the main camera, swaps the
 * button and menu objects, mutes or unmutes every AudioSource, and sets Time.timeScale to 0 or 1.
 * The camera index i is read from the "Camera" preference in Start and written back on each cycle.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {
	
	public string Button;
	public GameObject Menu;
	public GameObject OtherButtons;
	
	/// <summary>
	/// Current camera view index, 0 to 2, kept in step with the "Camera" preference so the choice
	/// survives a scene reload.
	/// </summary>
	private int i = 0;
	
	void Start () {
		i = PlayerPrefs.GetInt ("Camera", 0);
	}
	
	void OnClick () {
		if(Button == "pause") {
			
			Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
			// Clears the UI layer bit from the culling mask so the camera stops drawing that layer
			// while paused; continue sets the same bit again.
			cam.cullingMask &= ~(1 << LayerMask.NameToLayer("UI"));
			
			NGUITools.SetActive(OtherButtons, false);
			NGUITools.SetActive(Menu, true);
			AudioSource[] audios = FindObjectsOfType<AudioSource>();
			foreach(AudioSource aud in audios) {
				aud.mute = true;
			}
			// A timeScale of 0 freezes physics and time-scaled updates until continue, restart or
			// next sets it back to 1.
			Time.timeScale = 0;
			
		} else if(Button == "continue") {

			Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
			// Unhide the UI layer
			cam.cullingMask |= 1 << LayerMask.NameToLayer("UI");
			NGUITools.SetActive(OtherButtons, true);
			NGUITools.SetActive(Menu, false);
			
			AudioSource[] audios = FindObjectsOfType<AudioSource>();
			foreach(AudioSource aud in audios) {
				aud.mute = false;
			}
			Time.timeScale = 1;
			
		} else if(Button == "restart") {
			NGUITools.SetActive(Menu.transform.FindChild("Loading").gameObject, true);
			NGUITools.SetActive(Menu.transform.FindChild("Buttons").gameObject, false);
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1;
			
		} else if(Button == "next") {
			NGUITools.SetActive(Menu.transform.FindChild("Loading").gameObject, true);
			NGUITools.SetActive(Menu.transform.FindChild("Buttons").gameObject, false);
			// Raises the stored level before reloading the current scene, so code that reads
			// "Level" on load sees the new value; for example, 10 becomes 11.
			int Level = PlayerPrefs.GetInt("Level", 1);
			PlayerPrefs.SetInt("Level", Level+1);
			
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1;
			
		}else if(Button == "camera") {
			
			Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
			CarCamerasController camController = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <CarCamerasController> ();
			
			
			i++;
			// Wraps the index so views cycle 0, 1, 2, then back to 0.
			if (i == 3) {
				i = 0;
			}	
			camController.SetCamera (i, GameObject.FindWithTag ("Truck").transform,false);
			
			PlayerPrefs.SetInt ("Camera", i);
			
			// View 1 gets a 75 degree field of view and every other view gets 60; InitGame.Start
			// applies the same rule when a scene loads.
			if (i == 1) {
				cam.fieldOfView = 75;
			} else {
				cam.fieldOfView = 60;
			}
			
		}
		
	}
	
}
