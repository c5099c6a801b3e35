/*
 * Routes ad requests to Heyzap, to the AdMob banner and interstitial components found in the scene
 * by object name, and to Unity Ads. Start initializes Heyzap and chooses which ads to show from
 * the loaded scene index. Other scripts call the public methods through the static instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;

public class AdsController : MonoBehaviour {

    Interstitial inter;
    AdmobBanner banner;
    
    public static AdsController instance;
    void Awake()
    {
        instance = this;

    }

    void Start()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        inter = GameObject.Find("Interstitial").GetComponent<Interstitial>();
        banner = GameObject.Find("AdmobBanner").GetComponent<AdmobBanner>();
        
        // Scene 0 shows Heyzap and the banner, and scene 2 hides the banner; other indices change
        // nothing.
        switch(Application.loadedLevel)
        {
            case 0:
                ShowHeyZap();
                ShowAdmobBanner();
                break;
            case 1:
                break;
            case 2:
                HideAdmobBanner();
                break;
            case 3:
                break;

            case 4:
                break;
        }
    }

    void ShowHeyZap()
    {
        if (HZVideoAd.isAvailable())
        {
            HZVideoAd.show();
        }
        else
        {
            // With no cached video, an interstitial is shown now and a video is fetched for the
            // next call.
            HZInterstitialAd.show();
            HZVideoAd.fetch();

        }
    }

    public void HideAdmobBanner()
    {
        if(banner !=null)
            banner.HideAdmobBanner();
    }

    public void showAdmobInter()
    {
        inter.ShowAdmobInter();
        inter.RequestInterstitial();
    }

    public void ShowAdmobBanner()
    {
        if (banner != null)
            banner.ShowAdmobBanner();
    }

    public void ShowUnityAd()
    {
        if (Advertisement.IsReady())
            Advertisement.Show();
        Debug.Log("ShowUnityAd");
    }

}
