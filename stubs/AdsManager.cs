// The ad service's plain stand-in: it shows no ad, and says that an interstitial was asked for.
using UnityEngine;

public class AdsManager : MonoBehaviour {
    public void showAdsInt() {
        Debug.Log("ads stand-in: an interstitial was asked for; none is shown");
    }
}
