// Stand-in for the AdMob ads script: shows no ads, prints what it would show.
using System;
using UnityEngine;

public class GoogleMobileADScript : MonoBehaviour {
	public GoogleMobileADScript GetBanner () => this;
	public void Show () => Console.WriteLine("banner shown");
	public void Hide () => Console.WriteLine("banner hidden");
	public void ShowInterstitial () => Console.WriteLine("interstitial shown");
}
