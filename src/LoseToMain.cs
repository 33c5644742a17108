/*
 * Starts the fade-out timeline by activating its object when the quit method is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoseToMain : MonoBehaviour
{
    [SerializeField]
    private GameObject fadeOutTimeline;

    public void QuitButtonFunc()
    {
        fadeOutTimeline.SetActive(true);
    }
}
