/*
 * Start initializes Mobile Ads and loads a bottom smart banner kept in reklamObjesi, which
 * MenuController destroys before changing scene; Exit quits, and StopPlay stops every AudioSource
 * found.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UImanager : MonoBehaviour
{
    public BannerView reklamObjesi;

    private void Start()
    {
        MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");
        reklamObjesi = new BannerView("ca-app-pub-0000000000000000/0000000000", AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest rekamIstegi = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(rekamIstegi);
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void StopPlay()
    {
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource audio in audios)
        {
            audio.Stop();
        }
    }
}
