/*
 * Loads the scene named "WIN N" when ResetButton is called.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour
{
    public void ResetButton()
    {
        SceneManager.LoadScene("WIN N");
    }
}
