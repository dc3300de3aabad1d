/*
 * On click, restores normal time and loads the named scene.
 */
using UnityEngine;

public class LoadSceneAndPlay : MonoBehaviour {
	
	public string Scene;
	
	void OnClick() {
		Time.timeScale = 1; //Normal game
		Application.LoadLevel(Scene);
	}
	
}
