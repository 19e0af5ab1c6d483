// Plain stand-in of the AdMob ad plug-in: no ad service is rebuilt and nothing goes over the network;
// each request only writes a log line.
using UnityEngine;

public class AdMob : MonoBehaviour
{
	public static AdMob Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void ReloadNormalBanner ()
	{
		Debug.Log ("AdMob: reload normal banner");
	}

	public void ShowInterstitialBanner ()
	{
		Debug.Log ("AdMob: show interstitial banner");
	}
}
