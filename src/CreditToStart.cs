/*
 * Returns to the start menu scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditToStart : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene("StartMenu");
    }
}
