/*
 * On start, lists the .wav files in a fixed directory and clones a template item for each, passing
 * the file's name to its RecInfo; Back loads scene 0.
 */
using System.IO;
using UnityEngine;

public class FileBrowser : MonoBehaviour
{
    public GameObject tmpItem;
    public Transform parent;
    string path = "/sdcard/Drum Pad Platinum/";
    DirectoryInfo info;
    FileInfo[] files;

    private void Start()
    {
        info = new DirectoryInfo(path);
        // A missing directory leaves files null, so no list is built.
        files = info.Exists ? info.GetFiles("*.wav") : null;
        if(files != null)
        {
            Debug.Log("Dosya var!");
            CreateList();
        }
        else
        {
            Debug.Log("Dosya yok!");
        }


    }

    private void CreateList()
    {
        foreach (FileInfo file in files)
        {
            GameObject item = Instantiate(tmpItem, parent);
            item.GetComponent<RecInfo>().SetPath(file.Name);
            item.SetActive(true);
        }
    }

    public void Back()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
