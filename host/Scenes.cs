// The scenes and prefabs as the start builds them: only what the scripts look up or a player
// presses, with public fields (and serialized private ones) set as a scene would set them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Scenes
{
	// In build order, as loadedLevel counts them; nothing of BuyCoins is written.
	internal static List<(string, Action)> All = new List<(string, Action)>
	{
		("Welcome", Welcome), ("TruckSelect", TruckSelect), ("StageSelect", StageSelect), ("Game", Game), ("BuyCoins", () => { })
	};

	// Finds or makes each object on the path.
	static GameObject Obj(string path)
	{
		Transform t = null;
		foreach (string part in path.Split('/'))
		{
			Transform found = t == null ? Engine.roots.FirstOrDefault(r => r.name == part) : t.Find(part);
			if (found == null)
			{
				found = new GameObject(part).transform;
				if (t != null)
					found.parent = t;
			}
			t = found;
		}
		return t.gameObject;
	}

	static T Add<T>(string path, Action<T> set = null) where T : Component, new()
	{
		T c = Obj(path).AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	// A button: a collider, which NGUI needs to send OnClick, and its script.
	static T Button<T>(string path, Action<T> set = null) where T : Component, new()
	{
		Add<BoxCollider>(path);
		return Add(path, set);
	}

	static BoxCollider Box(string path, Vector3 center, Vector3 size, string tag = "Untagged", bool isTrigger = false)
	{
		Obj(path).tag = tag;
		return Add<BoxCollider>(path, c => { c.center = center; c.size = size; c.isTrigger = isTrigger; });
	}

	static void Hide(string path) => Obj(path).SetActive(false);

	static void Prefab(string resource, string name)
	{
		GameObject g = Obj(name);
		Engine.roots.Remove(g.transform);
		Resources.loaded[resource] = g;
	}

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	internal static void Prefabs()
	{
		foreach (string truck in new[] { "Scania", "Mack", "MackYeni", "DayCab" })
		{
			Box(truck, V(0, 1.5f, 0), V(2.5f, 3, 7));
			Prefab("Tir/" + truck, truck);
			Box(truck, V(0, 1.5f, 0), V(2.5f, 3, 7), "Truck");
			Add<MobileCarController>(truck);
			Add<CarDynamics>(truck);
			Add<Steer>(truck);
			Add<AudioSource>(truck);
			Add<DashBoard>(truck + "/DashBoard");
			Box(truck + "/Hitch", V(0, 1, -3.5f), V(1, 1, 1), isTrigger: true);
			Add<TrailerConnect>(truck + "/Hitch");
			Box(truck + "/InnerCollider", V(0, 1.5f, 0), V(2, 2, 6), "TruckInnerCollider");
			Prefab("TirHazir/" + truck, truck);
		}

		Obj("SC Trailer").tag = "Trailer";
		Add<Rigidbody>("SC Trailer", r => r.isKinematic = true);
		// Where the truck stands once hitched.
		Obj("SC Trailer/position").transform.localPosition = V(0, 0, 9);
		Add<Waypoint>("SC Trailer/Waypoint").transform.localPosition = V(0, 4, 0);
		Box("SC Trailer/Connector", V(0, 1, 6), V(1, 1, 1), "TrailerConnectCollider");
		Box("SC Trailer/Body", V(0, 1.5f, 0), V(2.5f, 4, 12), "TruckWithTrailer");
		Prefab("TirHazir/SC Trailer", "SC Trailer");

		Box("ParkSpot", V(0, 1, 0), V(4, 2, 14), isTrigger: true);
		Add<ParkDetect>("ParkSpot");
		Add<Waypoint>("ParkSpot/Waypoint", w => w.DisplayStyle = Waypoint.Display.Hidden).transform.localPosition = V(0, 4, 0);
		Prefab("Diger/ParkSpot", "ParkSpot");

		Box("Barrier", V(0, 1, 0), V(2, 2, 2), isTrigger: true);
		Add<Crash>("Barrier");
		Prefab("Diger/Barrier", "Barrier");

		foreach (string map in new[] { "Training", "Sehir", "Terrain" })
			Prefab("Map/" + map, map);

		Add<OnScreenWidget>("OnScreen");
		Prefab("Waypoint/OnScreen", "OnScreen");
		typeof(OffScreenWidget).GetField("m_Arrow", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(Add<OffScreenWidget>("OffScreen"), Add<RotatableGUITexture>("OffScreen/Arrow"));
		Prefab("Waypoint/OffScreen", "OffScreen");
	}

	static void Welcome()
	{
		Add<Init>("Init");
		Button<WelcomeButtons>("UI Root/SignIn", b => b.button = "signin");
		Add<UILabel>("UI Root/SignIn/Label", l => l.text = "Sign In");
		Button<WelcomeButtons>("UI Root/Leaderboard", b => b.button = "leaderboard");
		Add<UILabel>("UI Root/RemoveAds/Label", l => l.text = "Remove Ads");
		Add<UILabel>("UI Root/Message");
		Button<LoadScene>("UI Root/Play", b => b.Scene = "TruckSelect");
		Button<Quit>("UI Root/Quit");
		Button<UISlider>("UI Root/Volume");
		Add<Volume>("UI Root/Volume");
		Obj("Plane").transform.position = V(0, -1.023559f, 0);
		Add<AdmobMIRETRA>("AdmobMIRETRAObject");
		Obj("AdmobMIRETRAInterstitialObject");
		Add<AudioSource>("Main Camera");
	}

	static void TruckSelect()
	{
		Add<Secim>("Tirlar", s => { s.BuyMenu = Obj("UI Root/BuyMenu"); s.SelectButton = Obj("UI Root/selectButton"); });
		Add<UISprite>("UI Root/selectButton");
		Button<LoadScene>("UI Root/selectButton/select", b => b.Scene = "StageSelect");
		Button<BuyTruck>("UI Root/BuyMenu/BuyButton", b => { b.BuyMenu = Obj("UI Root/BuyMenu"); b.NotEnoughMenu = Obj("UI Root/NotEnoughCoins"); });
		Add<UILabel>("UI Root/BuyMenu/BuyButton/Coin/Label");
		Button<NotEnoughCoins>("UI Root/NotEnoughCoins/Cancel", b => { b.Button = "Cancel"; b.BuyCoinsMenu = Obj("UI Root/NotEnoughCoins"); });
		Button<NotEnoughCoins>("UI Root/NotEnoughCoins/Buy", b => b.Button = "Buy");
		foreach (string direction in new[] { "Back", "Next" })
		{
			Button<UISprite>("UI Root/button" + direction);
			Add<ChangeTruck>("UI Root/button" + direction, b => b.direction = direction);
		}
		Add<UILabel>("UI Root/Coins/Label");
		Button<ChangeColor>("UI Root/Colors/Red", b => b.clr = new Color(0.9117647f, 0, 0));
		Button<ChangeColor>("UI Root/Colors/White", b => b.clr = new Color(1, 1, 1));
		Button<ChangeColor>("UI Root/Colors/Blue", b => b.clr = new Color(0, 0.3f, 0.9f));
		Button<LoadScene>("UI Root/Back", b => b.Scene = "Welcome");
		Obj("Main Camera").transform.position = V(0, 2, -6);
		Add<Camera>("Main Camera");
		Add<MouseOrbit>("Main Camera", m => m.target = Obj("Tirlar").transform);
		Add<AdmobVNTIS>("AdmobVNTISObject");
		Hide("UI Root/BuyMenu");
		Hide("UI Root/NotEnoughCoins");
	}

	static void StageSelect()
	{
		Add<StageSelect>("StageSelect");
		Add<AdmobMIRETRA>("AdmobMIRETRAObject");
		for (int i = 1; i <= 3; i++)
		{
			string stage = "UI Root/Stage" + i, level = stage + "/Table/0";
			// A stage button looks up the stage-select panel itself; a back button, in a hidden
			// panel, can't, so the scene sets it.
			Button<ChangeMenu>("UI Root/Stages/Stage" + i, b => b.stage = Obj(stage));
			Button<ChangeMenu>(stage + "/Back", b => { b.isBack = true; b.stage = Obj(stage); b.stageSelect = Obj("UI Root/Stages"); });
			Button<LoadLevelOnClick>(level);
			Add<UIPlaySound>(level);
			Add<UILabel>(level + "/Label");
			Obj(level + "/lock");
			Add<UISprite>(level + "/star");
			Hide(level);
			Hide(stage);
		}
		Button<LoadLevelOnClick>("UI Root/Stages/Tutorial", b => b.level = -1);
		Button<LoadScene>("UI Root/Stages/Back", b => b.Scene = "TruckSelect");
	}

	static void Game()
	{
		Add<InitGame>("Game", g => { g.PauseMenu = Obj("UI Root/Menus/Pause"); g.PauseButtons = Obj("UI Root/Buttons"); });
		Obj("Main Camera").tag = "MainCamera";
		Camera camera = Add<Camera>("Main Camera");
		Add<CarCameras>("Main Camera", c => { c.distance = 12; c.height = 5; });
		Add<CarCamerasController>("Main Camera");
		Add<AudioSource>("Main Camera");
		Add<Skidmarks>("Skidmarks");
		Add<WaypointSystem>("WaypointSystem", w => { w.Camera = camera; w.Widgets = new[] { (GameObject)Resources.Load("Waypoint/OnScreen"), (GameObject)Resources.Load("Waypoint/OffScreen") }; });
		Add<GUITexture>("Controllers/Gas", t => t.pixelInset = new Rect(1184, 20, 76, 160));
		Add<GUITexture>("Controllers/ChangeDirection");
		Add<GUITexture>("Controllers/Pause", t => t.pixelInset = new Rect(1184, 624, 76, 76));
		Add<TweenRotation>("UIMenus/Camera", t => t.enabled = false);
		Button<Buttons>("UIMenus/PauseMenu/Continue", b => { b.Button = "continue"; b.Menu = Obj("UIMenus/PauseMenu"); b.OtherButtons = Obj("UI Root/Buttons"); });
		Add<UILabel>("UI Root/Timer");
		Add<Timer>("UI Root/Timer", t => t.timeIsUpMenu = Obj("UI Root/Menus/TimeUp"));
		Button<Buttons>("UI Root/Buttons/Pause", b => { b.Button = "pause"; b.Menu = Obj("UI Root/Menus/Pause"); b.OtherButtons = Obj("UI Root/Buttons"); });
		Button<Buttons>("UI Root/Buttons/Camera", b => b.Button = "camera");
		Add<UIProgressBar>("UI Root/ParkPercentage/Progress");
		Add<UILabel>("UI Root/ParkPercentage/Label");
		Obj("UI Root/ParkWarning");
		Add<UISprite>("UI Root/Menus/Success/Buttons/star");
		Add<UILabel>("UI Root/Menus/Success/Buttons/coins");
		Menu("Pause", "continue", "restart");
		Menu("Success", "next", "restart");
		Menu("Crash", "restart");
		Menu("TimeUp", "restart");
		Add<AdmobVNTIS>("AdmobVNTISObject");
		Add<AdmobVNTIS_Interstitial>("AdmobVNTISInterstitialObject");
		Hide("UIMenus/PauseMenu");
	}

	// A hidden menu with a hidden Loading and its buttons, each named after what it does, and Menu
	// back to stage select.
	static void Menu(string name, params string[] buttons)
	{
		string menu = "UI Root/Menus/" + name;
		foreach (string button in buttons)
			Button<Buttons>(menu + "/Buttons/" + char.ToUpper(button[0]) + button.Substring(1), b => { b.Button = button; b.Menu = Obj(menu); b.OtherButtons = Obj("UI Root/Buttons"); });
		Button<LoadSceneAndPlay>(menu + "/Buttons/Menu", b => b.Scene = "StageSelect");
		Hide(menu + "/Loading");
		Hide(menu);
	}
}
