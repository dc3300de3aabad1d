/*
 * Runs the truck selection screen. Start builds one instance for each line of the trucks resource
 * under Tirlar and shows the one saved in PlayerPrefs. It also sets the buy menu, select button,
 * arrow buttons and coin label to match. ChangeTruck steps through the same list and redoes the
 * buy-state part. The static SelectedTruck holds the chosen truck's name, which other scripts read
 * to buy, recolor or save that truck.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Secim : MonoBehaviour {

	public GameObject BuyMenu;
	public GameObject SelectButton;
	[HideInInspector]
	public List<GameObject> Trucks;
	/// <summary>
	/// Start and ChangeTruck overwrite this from the name of the shown instance.
	/// </summary>
	public static string SelectedTruck="Scania";
	UISprite bb,nb;
	[HideInInspector]
	public int currentIndex;
	/// <summary>
	/// Raw lines of the trucks resource, each name/cost, in the same order as Trucks, so one index
	/// addresses both.
	/// </summary>
	string[] trucks;

	void Start () {
		if(PlayerPrefs.GetInt("Ads", 1) == 1){
			
			AdmobVNTIS yourAdScript = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
			yourAdScript.hideBanner();
			
		}
		TextAsset t = (TextAsset)Resources.Load("Settings/trucks" , typeof(TextAsset));
		trucks = t.text.Replace("\r", "").Split("\n"[0]);
		
		GameObject truckParent = GameObject.Find("Tirlar");
		
		Trucks = new List<GameObject>();
		foreach(string s in trucks){
			
			string name = s.Split('/')[0];
			GameObject ob = Instantiate(Resources.Load("Tir/"+name), new Vector3(0,0,0), Quaternion.Euler(0,148,0)) as GameObject;
			ob.name=name;
			ob.transform.parent=truckParent.transform;
			
			Trucks.Add(ob);
			Utils.ChangeTruckColor(name);
		}
		
		currentIndex = PlayerPrefs.GetInt("SelectedTruck",0);
		// The saved index must fall inside the list; it comes from a currentIndex saved in an
		// earlier session.
		SelectedTruck=Trucks[currentIndex].name;
		
		foreach(GameObject t1 in Trucks)
		{
			t1.SetActive(false);
		}
		
		Trucks[currentIndex].SetActive(true);
		
		// Purchase flags are stored as the strings true or false, which bool.Parse reads; a
		// missing key counts as not bought.
		bool canUse = bool.Parse(PlayerPrefs.GetString("Buy"+SelectedTruck, "false"));
		
		if(!canUse)
		{
			NGUITools.SetActive(BuyMenu,true);
			int cost=0;
			foreach(string s in trucks)
			{
				string name = s.Split('/')[0];
				if(name==SelectedTruck)
				{
					cost = int.Parse(s.Split('/')[1]);
					break;
				}
			}
			BuyMenu.transform.Find("BuyButton/Coin/Label").GetComponent<UILabel>().text=cost.ToString();
			
			// Half alpha plus a disabled collider greys out the select button until the truck is
			// bought.
			SelectButton.GetComponent<UISprite>().color = new Color(255, 255, 255, 0.5f);
			SelectButton.transform.Find("select").GetComponent<BoxCollider>().enabled = false;
			
			
		}
		bb=GameObject.Find("UI Root/buttonBack").GetComponent<UISprite>();
		nb=GameObject.Find("UI Root/buttonNext").GetComponent<UISprite>();
		if(currentIndex==0){
			
			// Alpha 80 of 255 dims the arrow that cannot move any further.
			bb.color = new Color32(255,255,255,80);
		}
		if(currentIndex==Trucks.Count-1){
			
			nb.color = new Color32(255,255,255,80);
		}
		
		int coins = PlayerPrefs.GetInt ("Coins", -1);
		// -1 marks a missing key, so a first run starts with 1000 coins.
		if (coins == -1) {
			PlayerPrefs.SetInt ("Coins", 1000);
			coins = 1000;
		}
		GameObject coinOB = GameObject.Find("UI Root/Coins/Label");
		UILabel lb = coinOB.GetComponent<UILabel>();
		lb.text=coins.ToString();
		
	}

	void Update(){
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("Welcome");
		}
	}

	void OnApplicationFocus ()
	{
		DisableSystemUI.DisableNavUI ();
	}

	public void ChangeTruck(bool isNext){
		bool canChange=false;
		if(isNext){
			if(currentIndex<Trucks.Count-1){
				Trucks[currentIndex].SetActive(false);
				currentIndex++;
				Trucks[currentIndex].SetActive(true);
				canChange=true;
				bb.color = new Color32(255,255,255,255);
				if(currentIndex==Trucks.Count-1){
					nb.color = new Color32(255,255,255,80);
				}
			}
		}else{
			if(currentIndex!=0){
				Trucks[currentIndex].SetActive(false);
				currentIndex--;
				Trucks[currentIndex].SetActive(true);
				canChange=true;
				nb.color = new Color32(255,255,255,255);
				if(currentIndex==0){
					bb.color = new Color32(255,255,255,80);
				}
			}
		}
		
		if(canChange)
		{
			
			
			
			SelectedTruck=Trucks[currentIndex].name;
			
			
			TextAsset t = (TextAsset)Resources.Load("Settings/trucks" , typeof(TextAsset));
			trucks = t.text.Replace("\r", "").Split("\n"[0]);
			
			string[] ss = trucks[currentIndex].Split('/');
			int cost = int.Parse(ss[1]);
			bool isBuied = bool.Parse(PlayerPrefs.GetString("Buy"+SelectedTruck, "false"));
			if(isBuied)
			{
				NGUITools.SetActive(BuyMenu,false);
				SelectButton.GetComponent<UISprite>().color = new Color(255, 255, 255, 1);
				SelectButton.transform.Find("select").GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				NGUITools.SetActive(BuyMenu,true);
				BuyMenu.transform.Find("BuyButton/Coin/Label").GetComponent<UILabel>().text=cost.ToString();
				
				SelectButton.GetComponent<UISprite>().color = new Color(255, 255, 255, 0.5f);
				SelectButton.transform.Find("select").GetComponent<BoxCollider>().enabled = false;
				
				
			}
		}
	}
}
