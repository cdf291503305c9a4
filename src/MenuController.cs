/*
 * Button handlers that destroy UImanager's reklamObjesi banner, show an interstitial, then load
 * build scene 1 or 2; both throw if either component is missing from the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public void Vocals()
    {
        FindObjectOfType<UImanager>().reklamObjesi.Destroy();
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        SceneManager.LoadScene(1);
    }

    public void Records()
    {
            FindObjectOfType<UImanager>().reklamObjesi.Destroy();
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
            SceneManager.LoadScene(2);
    }
}
