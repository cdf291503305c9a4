/*
 * Saves the picked id under the "Id" PlayerPrefs key that PADMANAGER reads, then loads scene 0;
 * Back keeps the old id.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VocalSelectMenu : MonoBehaviour
{
    public void SelectVocals(int id)
    {
        SetId(id);
        LoadScene();
    }

    public void Back()
    {
        LoadScene();
    }

    void LoadScene()
    {
        SceneManager.LoadScene(0);
    }

    void SetId(int id)
    {
        PlayerPrefs.SetInt("Id", id);
    }
}
