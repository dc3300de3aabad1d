/*
 * Handles the leaderboard and sign-in buttons, signing in to Google Play Games first when needed
 * and then running the button's action; other button values are ignored.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class WelcomeButtons : MonoBehaviour
{
	public string button;
	
	void OnClick(){
		if(button == "leaderboard" || button == "signin"){
			if(!Social.localUser.authenticated){				
				auth(button);
			}
			else {
				action(button);
			}
		}
	}
	
	void action(string name){
		if(name == "leaderboard"){
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		else if(name == "signin"){
			if(PlayerPrefs.GetInt("Signed", 0) == 1){
				try{
					Social.ShowAchievementsUI();
				}catch{}
			}
			else 
				GameObject.Find("UI Root/SignIn/Label").GetComponent<UILabel>().text = "Achievements";
		}		
	}
	
	void auth(string act){
		
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
		 
		Social.localUser.Authenticate((bool success) => {
		if (success) {
			if(act != null)
				action(act);				
			// Set after action runs, so a first sign-in only relabels the button to Achievements
			// instead of opening them.
			PlayerPrefs.SetInt("Signed", 1);
		} else {
			GameObject.Find("UI Root/Message").GetComponent<UILabel>().text = "Authentication failed";
		}
		});
	}
}
