// Stand-in for Unity's scene module: the host builds the new scene.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(int index)
    {
        Engine.scene.Clear();
        Engine.build(index);
    }
}
