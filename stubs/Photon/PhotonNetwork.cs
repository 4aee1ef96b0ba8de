// Plain stand-in for the Photon network (not its code): there is no network here, so a level is
// loaded through the engine stand-in's SceneManager.
using UnityEngine.SceneManagement;

public static class PhotonNetwork
{
    public static void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }
}
