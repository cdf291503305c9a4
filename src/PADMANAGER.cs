/*
 * Start reads the "Id" PlayerPrefs value (0 if never set) and loads pads[i] from the Resources
 * path Audios/<Id>/<i+1>, so Id 3 gives pads[0] the clip Audios/3/1.
 */
using UnityEngine;

public class PADMANAGER : MonoBehaviour
{
    public AudioSource[] pads;
    private int id;

    private void Start()
    {
        id = PlayerPrefs.GetInt("Id");
        Debug.Log(id);
        SetAudios();
    }

    void SetAudios()
    {
        for(int i=0; i<pads.Length; i++)
        {
            pads[i].clip = Resources.Load("Audios/"+id+"/"+ (i+1)) as AudioClip;
        }
    }
}
