/*
 * Passes a click to the Secim on Tirlar, stepping forward only when direction is exactly Next.
 */
using UnityEngine;

public class ChangeTruck : MonoBehaviour {
	public string direction;
	Secim s;
	void Start(){
		s = GameObject.Find("Tirlar").GetComponent<Secim>();
	}
	void OnClick () {
		if(direction=="Next"){
			s.ChangeTruck(true);
		}else{
			s.ChangeTruck(false);
		}
	}
}
