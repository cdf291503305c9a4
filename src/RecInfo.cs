using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RecInfo : MonoBehaviour
{

    public Text nameText;
    private string path;
    public Image playBtn;
    public Sprite[] btnSprite;
    public AudioSource audioS;

    public void Play()
    {
        // btnSprite[0] is the idle sprite and btnSprite[1] the playing one; the clip is reloaded
        // from disk on every start.
        if(audioS.isPlaying)
        {
            playBtn.sprite = btnSprite[0];
            audioS.Stop();
        }
        else
        {
            playBtn.sprite = btnSprite[1];
            StartCoroutine(coroutinePlay());
        }
    }

    void Update()
    {
        // Progress is time over clip length, clamped to 0..1, so it reaches 1 at the end; with no
        // clip it stays 0 and the sprite is left alone.
        float t = audioS.clip == null ? 0 : Mathf.Clamp01(audioS.time / audioS.clip.length);
        if(t==1)
        {
            playBtn.sprite = btnSprite[0];
        }
    }


    IEnumerator coroutinePlay()
    {
            using (WWW www = new WWW(path))
            {
                yield return www;

                // The clip is replaced only after the request finishes; if the source is already
                // playing or the clip is not ready, the source is stopped instead.
                audioS.clip = www.GetAudioClip();

                if (!audioS.isPlaying && audioS.clip.isReadyToPlay)
                {
                    audioS.Play();
                }
                else
                {
                    audioS.Stop();
                }
            }
    }

    public void Delete()
    {
        string newPath = "/sdcard/Drum Pad Platinum/" + gameObject.name;
        // A missing file does nothing, and the row stays.
        if (System.IO.File.Exists(newPath))
        {
            System.IO.File.Delete(newPath);
            Destroy(gameObject);
        }
    }

    public void Share()
    {
        string newPath = "/sdcard/Drum Pad Platinum/" + gameObject.name;
        // share the file   
        ShareFile(newPath, "drum pad platinium", "File sahring", "This is my awesome record");
    }

    public static void ShareFile(string fileName, string subject, string title, string message)
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "audio/*");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), title);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", fileName);
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
        // EXTRA_STREAM is attached only when the file exists, so a missing file still starts the
        // intent with just subject, title and text.
        bool fileExist = fileObject.Call<bool>("exists");
        Debug.Log("File exist : " + fileExist);
        if (fileExist)
        {
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        }

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void SetPath(string _Name)
    {
        Debug.Log(_Name);
        name = _Name;
        path = "file:///sdcard/Drum Pad Platinum/" + name;
        // The name must contain ".wav" or Substring throws; "beat_.wav" shows as "beat_".
        nameText.text = name.Substring(0, name.IndexOf(".wav"));
    }
}
