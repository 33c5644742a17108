/*
 * Returns to the start menu on the frame the left mouse button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ManualSwitch : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))  // クリックされたら
        {
            SceneManager.LoadScene("StartMenu");  // タイトルに戻る
        }
    }
}
