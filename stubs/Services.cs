// Stand-ins for the outside services that the game calls: the AdMob plugin (admob), Google
// Analytics and the Facebook SDK (only named). No ad network or analytics server is here: ads
// shown and screens logged are recorded for the host.
using UnityEngine;

namespace admob
{
    // An interstitial loads while the phone is online, and a show uses it up.
    public class Admob
    {
        static Admob instance;
        bool interstitialLoaded;

        public static Admob Instance()
        {
            if (instance == null)
            {
                instance = new Admob();
            }
            return instance;
        }

        public void loadInterstitial()
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                interstitialLoaded = true;
            }
        }

        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        public void showInterstitial()
        {
            if (interstitialLoaded)
            {
                interstitialLoaded = false;
                Host.Record("ad: interstitial");
            }
        }

        public void showBanner()
        {
            Host.Record("ad: banner");
        }
    }
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Host.Record("analytics: screen \"" + title + "\"");
    }
}

namespace Facebook.Unity
{
    internal static class FB
    {
    }
}
