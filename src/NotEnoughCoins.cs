/*
 * Handles the not-enough-coins dialog: Cancel hides it, Buy opens the BuyCoins scene, and other
 * values do nothing.
 */
using UnityEngine;

public class NotEnoughCoins : MonoBehaviour {
	
	public string Button;
	public GameObject BuyCoinsMenu;
	void OnClick(){
		if(Button=="Cancel")
		{
			NGUITools.SetActive(BuyCoinsMenu,false);
		}else if(Button=="Buy")
		{
			Application.LoadLevel("BuyCoins");
		}
	}
}
