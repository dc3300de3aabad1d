/*
 * Measures how well the truck is parked inside this trigger and finishes the level once the park
 * holds. OnTriggerStay drives a percentage bar from the squared distance between the collider and
 * this object. Getting within 1 unit sets 100 and starts checkSuccess, which waits two seconds and
 * then calls Success. Success only counts if yuzde is still 100; otherwise it clears timeout so a
 * new check can start. A counted park awards stars and coins based on the remaining timer and
 * freezes the game. For signed-in players it also reports achievements and a running score through
 * the Social API on Google Play Games.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class ParkDetect : MonoBehaviour {
	
	GameObject truck;
	GameObject BasariMenu;
	
	GameObject ProgressContainer;
	GameObject Progress;
	GameObject ParkWarning;
	
	/// <summary>
	/// Tracks whether the progress bar is showing, so the bar is switched on or off only when that
	/// state changes.
	/// </summary>
	private bool aktif = false;
	
	float closeDistance = 1.0f;
	private int yuzde = 0;
	
	/// <summary>
	/// timeout allows only one checkSuccess coroutine at a time; success stops all further trigger
	/// handling once the level is won.
	/// </summary>
	private bool timeout = false;
	private bool success = false;
	
	private UILabel yuzdeSayi;
	
	void Awake() {
		
		GameObject UIRoot = GameObject.Find("UI Root");
		ProgressContainer = UIRoot.transform.FindChild("ParkPercentage").gameObject;
		Progress = ProgressContainer.transform.Find("Progress").gameObject;
		yuzdeSayi = ProgressContainer.transform.Find("Label").GetComponent<UILabel>();
		
		if(BasariMenu == null) {

			BasariMenu = UIRoot.transform.FindChild("Menus/Success").gameObject;
		}
		if(ParkWarning == null) {
			ParkWarning = UIRoot.transform.FindChild("ParkWarning").gameObject;
		}
		
		// Both start hidden; OnTriggerStay shows them when needed.
		ParkWarning.SetActive(false);
		ProgressContainer.SetActive(false); 
		
	}


	void Start() {
		
		// Looked up in Start, after Awake calls have run, so a truck that InitGame created and
		// named from this preference already exists.
		truck = GameObject.Find(PlayerPrefs.GetString("SelectedTruckName"));
		
       
		
	}
	
    
	void OnTriggerStay(Collider c) {

		if(!success && c.tag == "TruckWithTrailer") {
			// Progress counts only while this object's position lies inside the collider's bounds.
			// Otherwise the bar and warning are hidden and yuzde is reset to 0.
			if(c.bounds.Contains(transform.position)) {

				// A CharacterJoint on the truck is required; without one, the park warning is
				// shown instead of progress.
				if(truck.GetComponent<CharacterJoint>()!=null) {
                    if(c.transform) {
				if(!aktif) {
					ProgressContainer.SetActive(true);
					aktif = true;
				}
				
				Vector3 offset = c.transform.position - transform.position;
				float sqrLen = offset.sqrMagnitude;
				
				// square the distance we compare with
				if(sqrLen < closeDistance * closeDistance) {
					yuzde = 100;
					Progress.GetComponent<UIProgressBar>().value = 1f;
					yuzdeSayi.text = "% 100";
					if(!timeout) {
						timeout = true;
						// Started once per attempt; Success resets timeout if the park was lost,
						// which allows a new check.
						StartCoroutine("checkSuccess");
					}
				}else {

					// The percentage drops by one per square unit of distance. At 1.5 units,
					// sqrLen is 2.25, so yuzde is 100 - 2 = 98; at 10 units it reaches 0, and
					// beyond that it goes negative.
					yuzde = 100-(int)sqrLen;
					yuzdeSayi.text = "% " + yuzde;
					Progress.GetComponent<UIProgressBar>().value = yuzde/100f;
				}
					}
				} else {
					ParkWarning.SetActive(true);
				}

			} else {
			
			if(aktif) {
				ProgressContainer.SetActive(false);
				aktif = false;
			}
			ParkWarning.SetActive(false);
			yuzde = 0;
				
			}
		}
	}
	
	// Leaving the spot loses the park, so a running two-second check fails.
	void OnTriggerExit(Collider c) {
		if(c.tag == "TruckWithTrailer") {
			yuzde = 0;
		}
	}
	
	public IEnumerator checkSuccess() {
		yield return new WaitForSeconds(2);
		Success();
	}
	
	void Success() {
		// yuzde must still be 100 after the two-second wait; OnTriggerStay or OnTriggerExit
		// lowering it sends control to the else branch.
		if(yuzde == 100) {
			success = true;
			if(aktif) {
				ProgressContainer.SetActive(false);
			}
			
			float Sure=0;
			float KalanSure=0;
			
			GameObject timerOb = GameObject.Find("UI Root/Timer");
			
			Sure = timerOb.GetComponent<Timer>().orjTimer;
			KalanSure = timerOb.GetComponent<Timer>().timer;
			
			GameObject Buttons = GameObject.Find("UI Root/Buttons");
			Buttons.SetActive(false);


			Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
			cam.cullingMask &= ~(1 << LayerMask.NameToLayer("UI"));

			AudioSource[] audios = FindObjectsOfType<AudioSource>();
			foreach(AudioSource aud in audios) {
				aud.mute = true;
			}
			
			try {
				if (PlayerPrefs.GetInt("Ads", 1) == 1) {
					Utils.ShowAd ();

				}}
			catch{}

			// Without a default, GetInt returns 0 when the key is absent.
			int Level = PlayerPrefs.GetInt("Level");
			int LastStar = PlayerPrefs.GetInt("Level"+Level+"Star", 0);
			
			// Example with Sure 120: a KalanSure of 60 or more gives 3 stars and 1000 coins, 30 up
			// to 60 gives 2 stars and 700, and anything lower gives 1 star and 500.
			if(KalanSure >= Sure/2) {
				// The saved star count is only ever raised, while coins are added on every
				// success.
				if(LastStar<3) {
					PlayerPrefs.SetInt("Level"+Level+"Star", 3);
				}
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0)+1000);
				BasariMenu.transform.FindChild("Buttons/star").GetComponent<UISprite>().spriteName = "star3";
				BasariMenu.transform.FindChild("Buttons/coins").GetComponent<UILabel>().text = "+1000";
				
			}else if(KalanSure >= Sure/4) {
				if(LastStar<2) {
					PlayerPrefs.SetInt("Level"+Level+"Star", 2);
				}
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0)+700);
				BasariMenu.transform.FindChild("Buttons/star").GetComponent<UISprite>().spriteName = "star2";
				BasariMenu.transform.FindChild("Buttons/coins").GetComponent<UILabel>().text = "+700";
			}else {
				if(LastStar<1) {
					PlayerPrefs.SetInt("Level"+Level+"Star", 1);
				}
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0)+500);
				BasariMenu.transform.FindChild("Buttons/star").GetComponent<UISprite>().spriteName = "star1";
				BasariMenu.transform.FindChild("Buttons/coins").GetComponent<UILabel>().text = "+500";
			}
			
			timerOb.SetActive(false);
			BasariMenu.SetActive(true);
			
			if(Level == 20) {
				Destroy(BasariMenu.transform.FindChild("Buttons/Next").gameObject);
			}

			try{
			if(PlayerPrefs.GetInt("Signed",0) == 1) {
				bool allLevels = true;
				bool all3Star = true;
				bool training = true;
				bool city = true;
				bool geta3 = false;
				// Scans levels 1 to 20. allLevels needs every level starred, all3Star needs every
				// level at 3, training needs levels 1 to 10 starred, city needs 11 to 20 starred,
				// and geta3 needs any level at 3.
				for(int i=1; i<=20;i++) {
					int star = PlayerPrefs.GetInt("Level"+i+"Star", 0);
					if(star==0) {
						allLevels = false;
					}
					if(star!=3) {
						all3Star = false;
					}
					if(i<=10 && star==0) {
						training = false;
					}
					if(i>10 && i<=20 && star==0) {
						city = false;
					}
					if(star==3) {
						geta3 = true;
					}
				}
					
				if(allLevels || all3Star || training || city || geta3) {
					if(Social.localUser.authenticated) {
						// Each achievement has its own preference flag, which is set only when the
						// report callback succeeds, so a failed report is tried again on a later
						// success.
						if(allLevels && PlayerPrefs.GetInt("allLevels",0)==0) {
							Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ALL_LEVELS",200.0f,(bool sc)=> {
								if(sc) {
									PlayerPrefs.SetInt("allLevels",1);	
								}
							});
						}
						if(all3Star && PlayerPrefs.GetInt("all3Star",0)==0) {
							Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ALL_3_STARS",200.0f,(bool sc)=> {
								if(sc) {
									PlayerPrefs.SetInt("all3Star",1);	
								}
							});
						}
						if(training && PlayerPrefs.GetInt("training",0)==0) {
							Social.ReportProgress("YOUR_ACHIEVEMENT_ID_TRAINING",200.0f,(bool sc)=> {
								if(sc) {
									PlayerPrefs.SetInt("training",1);	
								}
								Debug.Log("deneme3");
							});
						}
						if(city && PlayerPrefs.GetInt("city",0)==0) {
							Social.ReportProgress("YOUR_ACHIEVEMENT_ID_CITY",200.0f,(bool sc)=> {
								if(sc) {
									PlayerPrefs.SetInt("city",1);	
								}
							});
						}
						if(geta3 && PlayerPrefs.GetInt("geta3",0)==0) {
							Social.ReportProgress("YOUR_ACHIEVEMENT_ID_GET_3_STARS",200.0f,(bool sc)=> {
								if(sc) {
									PlayerPrefs.SetInt("geta3",1);	
								}
							});
						}
						
					} else {
						// When not signed in, activates Play Games as the Social platform and
						// authenticates first, then makes the same reports inside the callback.
						GooglePlayGames.PlayGamesPlatform.Activate();
						Social.localUser.Authenticate((bool sx)=>
							{
							if (sx) {
								if(allLevels && PlayerPrefs.GetInt("allLevels",0)==0) {
									Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ALL_LEVELS",200.0f,(bool sc)=> {
										if(sc) {
											PlayerPrefs.SetInt("allLevels",1);	
										}
									});
								}
								if(all3Star && PlayerPrefs.GetInt("all3Star",0)==0) {
									Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ALL_3_STARS",200.0f,(bool sc)=> {
										if(sc) {
											PlayerPrefs.SetInt("all3Star",1);	
										}
									});
								}
								if(training && PlayerPrefs.GetInt("training",0)==0) {
									Social.ReportProgress("YOUR_ACHIEVEMENT_ID_TRAINING",200.0f,(bool sc)=> {
										if(sc) {
											PlayerPrefs.SetInt("training",1);	
										}
										Debug.Log("deneme3");
									});
								}
								if(city && PlayerPrefs.GetInt("city",0)==0) {
									Social.ReportProgress("YOUR_ACHIEVEMENT_ID_CITY",200.0f,(bool sc)=> {
										if(sc) {
											PlayerPrefs.SetInt("city",1);	
										}
									});
								}
								if(geta3 && PlayerPrefs.GetInt("geta3",0)==0) {
									Social.ReportProgress("YOUR_ACHIEVEMENT_ID_GET_3_STARS",100.0f,(bool sc)=> {
										if(sc) {
											PlayerPrefs.SetInt("geta3",1);	
										}
									});
								}
								
							}
						});
						
					}
				}
					
				
				
				int score = PlayerPrefs.GetInt("Score",0);
				// The score adds up the time used across levels. For example, Sure 120 with
				// KalanSure 45.5 adds (int)74.5 = 74.
				score = score + (int)(Sure - KalanSure);
				PlayerPrefs.SetInt("Score",score);
				if(Social.localUser.authenticated) {
					Social.ReportScore (score, "YOUR_LEADERBOARD_ID_SCORE", (bool sc)=> {});
				} else {
					GooglePlayGames.PlayGamesPlatform.Activate();
					Social.localUser.Authenticate((bool sc)=>
						{
						if (sc) {
							Social.ReportScore (score, "YOUR_LEADERBOARD_ID_SCORE", (bool sx)=> {});
						}
					});
				}
			}
			
			
		}catch{}
			
			
			// Set after the try, so an exception in the Social block cannot skip the freeze.
			Time.timeScale = 0;
			
			
		}else {
			
			// Lets the next 100 reading in OnTriggerStay start a fresh two-second check.
			timeout = false;
		}
		
	}
	
	
}
