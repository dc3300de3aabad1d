/*
 * Counts down the level's time limit, read from the fourth line of that level's settings resource,
 * and shows it in the label on this object. When time runs out it hides the timer and buttons,
 * shows the time-is-up menu, mutes all audio, pauses and may show an ad. A level of 0 or less
 * removes the label and never counts down.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	UILabel tm;
	[HideInInspector]
	public float orjTimer;
	[HideInInspector]
	public float timer=90;

	public GameObject timeIsUpMenu;
	int level;
	// Use this for initialization
	void Start ()
	{
		level = PlayerPrefs.GetInt ("Level", 1);
		tm = this.GetComponent<UILabel> ();
		if (level > 0) {

			TextAsset t = (TextAsset)Resources.Load("Settings/Levels/"+ level , typeof(TextAsset));

			int seconds = int.Parse(t.text.Replace("\r", "").Split("\n"[0])[3]);
			timer= seconds;
			tm.text = timer.ToString ();
			orjTimer=timer;
		} else {
			Destroy (tm);		
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (level > 0) {
			if (timer >= 0) {
				timer = timer - Time.deltaTime;
				tm.text = timer.ToString ("F0");
			} else {
				GameObject timerOb = GameObject.Find ("UI Root/Timer");
				timerOb.SetActive (false);
				GameObject buttons = GameObject.Find ("UI Root/Buttons");
				buttons.SetActive (false);
				Camera camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
				camera.cullingMask &= ~(1 << LayerMask.NameToLayer ("UI"));
				timeIsUpMenu.SetActive (true);
				AudioSource[] allAudioSources = FindObjectsOfType( typeof(AudioSource) ) as AudioSource[];
				foreach ( AudioSource audioS in allAudioSources )
				{
					audioS.mute = true;
				}
				Time.timeScale=0;
				// Resetting to the start value sends the following paused frames back to the
				// counting branch, where deltaTime 0 leaves the timer unchanged, so the end
				// sequence runs once.
				timer=orjTimer;

				try{
					if(PlayerPrefs.GetInt("Ads", 1) == 1){
						
						Utils.ShowAd();
						
					}
				}catch{}
			}
		}
	}
}
