// Stand-ins for the AdMob plug-ins (an ad service, not rebuilt): each call prints what an ad would
// do. And for DisableSystemUI, the phone's navigation bar (a device, not rebuilt).
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public void hideBanner() => Debug.Log("[ad] banner hidden");
}

public class AdmobMIRETRA : MonoBehaviour
{
	public void showBanner() => Debug.Log("[ad] banner shown");
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitialImmediately() => Debug.Log("[ad] interstitial shown");
	public void prepareInterstitial() => Debug.Log("[ad] next interstitial loading");
}

public static class DisableSystemUI
{
	public static void DisableNavUI() { }
}
