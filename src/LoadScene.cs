/*
 * Loads the named scene, and before StageSelect saves the current truck index and name so the
 * choice survives the scene change.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {
	public string Scene;

	void OnClick () {
		if(Scene=="StageSelect"){
			
			PlayerPrefs.SetInt("SelectedTruck",GameObject.Find("Tirlar").GetComponent<Secim>().currentIndex);
			PlayerPrefs.SetString("SelectedTruckName", Secim.SelectedTruck);
		}
		Application.LoadLevel (Scene);
	}
}
