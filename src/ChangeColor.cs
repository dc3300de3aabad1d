/*
 * Recolors the selected truck's material and saves the color as r:g:b in invariant culture, so the
 * decimal separator is a point in every locale.
 */
using UnityEngine;
using System.Globalization;

public class ChangeColor : MonoBehaviour {
	public Color clr;
	void OnClick () {
	Material result = Resources.Load("TirMaterial/"+Secim.SelectedTruck, typeof(Material)) as Material;
		result.SetColor("_Color", clr);
		PlayerPrefs.SetString(Secim.SelectedTruck+"Color", clr.r.ToString(CultureInfo.InvariantCulture)+":"+clr.g.ToString(CultureInfo.InvariantCulture)+":"+ clr.b.ToString(CultureInfo.InvariantCulture));
		print(clr.r+":"+clr.g+":"+ clr.b);
	}
}
