/*
 * Loads the start menu scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToStartSwitch : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene("StartMenu");
    }
}
