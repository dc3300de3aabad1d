/*
 * Buys the selected truck on click. It looks up the price in the trucks resource, whose lines read
 * name/cost, takes the coins and stores a Buy flag for that truck in PlayerPrefs. It then unlocks
 * the select button and refreshes the coin label. Once every listed truck is bought and the player
 * is signed in, it reports an achievement, signing in first if needed.
 */
using UnityEngine;

public class BuyTruck : MonoBehaviour {

	public GameObject BuyMenu,NotEnoughMenu;
	void OnClick(){
			TextAsset t = (TextAsset)Resources.Load("Settings/trucks" , typeof(TextAsset));
			string[] trucks = t.text.Replace("\r", "").Split("\n"[0]);

		// Coins default to 100 here when the key is absent.
		int coins = PlayerPrefs.GetInt ("Coins", 100);
		foreach(string s in trucks){
			if(Secim.SelectedTruck==s.Split('/')[0])
			{
				int cost = int.Parse(s.Split('/')[1]);
				if(coins>=cost)
				{
					try{
						// Example: 1500 coins and a cost of 1200 leave 300, which is saved here
						// and shown in the label below.
						PlayerPrefs.SetInt ("Coins", (coins-cost));
						PlayerPrefs.SetString ("Buy"+Secim.SelectedTruck, "true");
						NGUITools.SetActive(BuyMenu,false);
						
						GameObject selectOB = GameObject.Find("UI Root/selectButton");
						
						selectOB.GetComponent<UISprite>().color = new Color(255, 255, 255, 1);
						selectOB.transform.Find("select").GetComponent<BoxCollider>().enabled = true;
						
						GameObject coinOB = GameObject.Find("UI Root/Coins/Label");
						UILabel lb = coinOB.GetComponent<UILabel>();
						lb.text=(coins-cost).ToString();

						
						if(PlayerPrefs.GetInt("Signed", 0)==1 && PlayerPrefs.GetInt("unlockTruckAch", 0)==0)
						{
							bool allBought = true;
							foreach(string s2 in trucks)
							{
								
								string name = s2.Split('/')[0];
								if(PlayerPrefs.GetString("Buy"+name,"false")!="true")
								{
									allBought=false;
								}
							}
							if(allBought)
							{
								if(Social.localUser.authenticated){
									Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 200, (bool sc) =>{
										// The achievement flag is saved only when the report
										// succeeds, so it stays unset if the report fails.
										if(sc){PlayerPrefs.SetInt("unlockTruckAch", 1);}
									});
									
								}else{
									Social.localUser.Authenticate((bool signedIn) =>
									{ 
										if(signedIn){
											Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 100, (bool sc) =>{
												if(sc){PlayerPrefs.SetInt("unlockTruckAch", 1);}
											});
											
										}
									});
								}
							}
						}
					}catch{}
				}
				else
				{
					NGUITools.SetActive(NotEnoughMenu,true);
				}
			}

		}
			}
}
