/*
 * Provides a public method that loads the start menu scene when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class DefeatButtonController : MonoBehaviour
{
    public void MainMenuButton()
    {
        SceneManager.LoadScene("StartMenu");
    }
}
