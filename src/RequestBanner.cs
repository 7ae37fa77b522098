/*
 * Keeps one persistent object that caps the frame rate at 60 and holds an interstitial ad from the
 * Google Mobile Ads plugin. Start requests an ad, and GameOver shows it if it has loaded and then
 * requests the next one.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class RequestBanner : MonoBehaviour
{
    public static RequestBanner Instance;

    private InterstitialAd interstitial; 

    private void Awake()
    {
        Application.targetFrameRate = 60;

        // A later copy, for example one from a reloaded scene, destroys itself so the first
        // instance survives across scenes.
        if(Instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
    }
    private void RequesttheBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";


        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

        //create the banner request
        AdRequest request = new AdRequest.Builder().Build();

        //load the banner with the request
        bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // The previous ad is destroyed before it is replaced, so only one InterstitialAd is held
        // at a time.
        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }

    void Start()
    {
        RequestInterstitial();
    }

    void Update()
    {
        
    }
    public void GameOver()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }

    }

}
