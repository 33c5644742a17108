/*
 * Loads the character info scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class StartToCharInfo : MonoBehaviour
{
    void OnEnable()
    {
        SceneManager.LoadScene("CharacterInfo");
    }
}
