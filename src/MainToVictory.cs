/*
 * Loads the normal victory scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainToVictory : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene("NormalVictoryScene");
    }
}
