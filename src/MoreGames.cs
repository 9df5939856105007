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
	/// This opens the iOS link on an iPhone and the Android link elsewhere, in the external browser.
	/// </summary>
	public void getMoreGames () {
		if(Application.platform==RuntimePlatform.IPhonePlayer)
			loadiOSGames();
		else
			loadAndroidGames();
	}
}
