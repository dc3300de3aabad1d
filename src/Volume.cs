using UnityEngine;

/// <summary>
/// Loads the saved volume into the slider and saves the slider value whenever it differs from the
/// loaded one.
/// </summary>
public class Volume : MonoBehaviour {

	// Use this for initialization
	float volume;
	UISlider slide;
	void Start () {
		volume= PlayerPrefs.GetFloat("Volume",1);
		slide =this.gameObject.GetComponent<UISlider>();
		slide.value=volume;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(slide.value!=volume){
			PlayerPrefs.SetFloat("Volume",slide.value);
		}
	}
}
