/*
 * Quits the application when its object receives an OnClick message.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
	void OnClick(){
		Application.Quit();
	}
}
