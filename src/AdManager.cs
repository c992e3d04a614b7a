using UnityEngine;
using admob;

/// <summary>
/// Keeps an interstitial loaded and shows it or the banner. Nothing shows once the no-ads purchase
/// has set "AdsRemovel" to 1.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager Instance { set; get; }

    void Awake()
    {
        Instance = this;
        Admob.Instance().loadInterstitial();
    }

    void Update()
    {
        if (!Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().loadInterstitial();
        }
    }

    public void ShowInterstiall()
    {
        if (PlayerPrefs.GetInt("AdsRemovel") != 1 && Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
    }

    public void ShowBanner()
    {
        if (PlayerPrefs.GetInt("AdsRemovel") != 1)
        {
            Admob.Instance().showBanner();
        }
    }
}
