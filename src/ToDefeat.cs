/*
 * Loads the boss defeat scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToDefeat : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene("BossLoseScene");
    }
}
