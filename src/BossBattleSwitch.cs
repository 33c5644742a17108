/*
 * Loads the boss battle scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossBattleSwitch : MonoBehaviour
{
    void OnEnable()
    {
        SceneManager.LoadScene("AnimBossBattleProto");
    }
}
