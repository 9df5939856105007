/*
 * Loads the scene named "start" when backtohome is called.
 */
using UnityEngine;

public class HomeButtonEvents : MonoBehaviour {
	
	public HomeButtonEvents () {
	
	}

	public void backtohome () {
		Application.LoadLevel("start");
	}
}
