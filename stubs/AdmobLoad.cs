// Stand-in for the ad service: writes a line for each thing it is asked to do.
using UnityEngine;

public class AdmobLoad : MonoBehaviour
{
	public void HideBanner()
	{
		Debug.Log("AdmobLoad: hide banner");
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("AdmobLoad: show interstitial ad");
	}
}
