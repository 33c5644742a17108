/*
 * Resets saved progress whenever the title scene starts, to one potion, 500 HP, battle count 0 and
 * no boss battle; its buttons load the battle prototype scene or quit.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtonController : MonoBehaviour
{
    private void Start()
    {
        #region DataReset

        PlayerPrefs.SetInt("Potion", 1);
        PlayerPrefs.SetInt("PlayerHP", 500);

        PlayerPrefs.SetInt("BattleCount", 0);
        PlayerPrefs.SetInt("BossBattle", 0);


        #endregion

    }

    public void StartButton()
    {
        SceneManager.LoadScene("BattlePrototype");
    }

    public void QuitButton()
    {
        Application.Quit();
    }
}
