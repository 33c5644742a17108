/*
 * Loads the staff roll scene as soon as this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToCredits : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene("StaffRoll");
    }
}
