// Stand-ins for the outside pieces the game uses but does not ship: the car-controller asset
// (RCCAICarController, RCCCarControllerV2), a UI effect (GUIEffects) and the ad services
// (AdsManager). The scripts only switch the first three on and off, and only ask for ads.
using UnityEngine;

public class RCCAICarController : MonoBehaviour { }
public class RCCCarControllerV2 : MonoBehaviour { }
public class GUIEffects : MonoBehaviour { }

/// <summary>Shows nothing and sells nothing; it counts the ads that the game asked for.</summary>
public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public int interstitials, videos;
    public void ShowAdmobInterstitial() { interstitials++; }
    public void ShowUnityAdd() { videos++; }
}
