/*
 * Loads the battle scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainToGame : MonoBehaviour
{
    void OnEnable()
    {
        SceneManager.LoadScene("AnimBattleProto");
    }

}
