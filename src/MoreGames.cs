using UnityEngine;

public class MoreGames : MonoBehaviour {
	
	public MoreGames () {
	}
	
	private void loadAndroidGames () {
		Application.OpenURL("http://blog.example/u/0000000000");
	}
	
	private void loadiOSGames () {
		Application.OpenURL("https://apps.example/us/artist/sample-developer/id000000000");
	}
	
	/// <summary>
	/// This opens the Android link on every platform, in the external browser.
	/// </summary>
	public void getMoreGames () {
		loadAndroidGames();
	}
}
