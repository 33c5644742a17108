using UnityEngine;
using UnityEngine.SceneManagement;

public class OpeningAudioController : MonoBehaviour
{
    void Awake()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;

        // With more than one GameMusic object this one removes itself, and it may only exist in
        // StartMenu and CharacterInfo.
        if (GameObject.FindGameObjectsWithTag("GameMusic").Length > 1 || (sceneName != "StartMenu" && sceneName != "CharacterInfo")) // no duplicates and only on selected scenes allowed
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject); // don't destory.
    }
}
