/*
 * Loads the start menu scene as soon as this object is enabled, with no button involved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DtoMNotButton : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene("StartMenu");
    }
}
