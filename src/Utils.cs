/*
 * Static helpers for the scene scripts: one tints a truck's material from a saved colour, the
 * other shows an interstitial ad.
 */
using UnityEngine;
using System.Globalization;

public class Utils : MonoBehaviour {
	
	public static void ChangeTruckColor(string Truck) {
		// The colour is stored as r:g:b with channels from 0 to 1 and parsed with the invariant
		// culture; with nothing saved, the built-in default applies.
		string[] secilen = PlayerPrefs.GetString(Truck+"Color","0.9117647:0:0").Split(':');
		float r = float.Parse (secilen[0], CultureInfo.InvariantCulture);
		float g = float.Parse (secilen[1], CultureInfo.InvariantCulture);
		float b = float.Parse (secilen[2], CultureInfo.InvariantCulture);
		Material truckMaterial = Resources.Load("TirMaterial/"+Truck, typeof(Material)) as Material;
		truckMaterial.SetColor("_Color", new Color(r,g,b));
	}

	public static void ShowAd ()
		{
			AdmobVNTIS_Interstitial s = (AdmobVNTIS_Interstitial)GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent ("AdmobVNTIS_Interstitial");
			if (s) {
				// Shows the current interstitial, then prepares the next one for a later call.
				s.showInterstitialImmediately();
				s.prepareInterstitial ();
			}
		
	}



}
