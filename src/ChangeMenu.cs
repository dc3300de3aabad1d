using UnityEngine;

/// <summary>
/// Toggles between the stage-select panel and one stage panel; isBack shows the stage-select panel
/// and hides the stage.
/// </summary>
public class ChangeMenu : MonoBehaviour {
	public GameObject stageSelect,stage;
	public bool isBack;

	// Use this for initialization
	void Start () {
		if(stageSelect==null){
			// Falls back to looking the panel up by path when it is not assigned in the Inspector.
			stageSelect = GameObject.Find("UI Root/Stages");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {

		NGUITools.SetActive(stageSelect,isBack);
		NGUITools.SetActive(stage,!isBack);
		
	}
}
