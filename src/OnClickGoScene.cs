using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene of this name.
/// </summary>
public class OnClickGoScene : MonoBehaviour
{
    public string sceneName;

    public void Trigger()
    {
        SceneManager.LoadScene(sceneName);
    }
}
