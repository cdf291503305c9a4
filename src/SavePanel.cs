/*
 * Save builds /sdcard/Drum Pad Platinum/<name>.wav without overwriting an existing file, hands the
 * path to AudioRenderer.SaveFile, then closes; closing, also reached by Cancel, stops rendering,
 * clears the renderer and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SavePanel : MonoBehaviour
{
    public InputField name;
    private AudioRenderer audioRender;
    private string path = "/sdcard/Drum Pad Platinum/";
    private string last = ".wav";

    void Start()
    {
        AudioListener.volume = 0.5f;
        audioRender = FindObjectOfType<AudioRenderer>();
    }

    public void Save()
    {
        try
        {
            // An empty name does nothing and leaves the panel open.
            if (name.text == string.Empty)
                return;

            string newPath = path + name.text + last;

            // A taken name gets underscores before the extension until it is free, so "beat.wav"
            // becomes "beat_.wav", then "beat__.wav".
            while (System.IO.File.Exists(newPath))
                newPath = newPath.Insert(newPath.Length - last.Length, "_");

            audioRender.SaveFile(newPath);
            Close();
        }
        catch (System.Exception ex)
        {
            // Any failure is shown in the name field, and the panel stays open.
            name.text = ex.Message;
        }
    }

    public void Cancel()
    {
        Close();
    }

    void Close()
    {
        audioRender.Rendering = false;
        audioRender.Clear();
        gameObject.SetActive(false);
    }
}
