using UnityEngine;

public class LoadLevelOnClick : MonoBehaviour {
	public int level;

	void OnClick () {
		// InitGame, Timer, ParkDetect and Buttons read the level to play from this pref; -1 is the
		// tutorial.
		PlayerPrefs.SetInt("Level", level);
		Application.LoadLevel ("Game");
	}
}
