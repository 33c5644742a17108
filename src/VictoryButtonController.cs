/*
 * Advances saved progress from the victory screen: the next-battle method increments BattleCount
 * and the boss method increments BossBattle, each then activating an object that handles the
 * transition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VictoryButtonController : MonoBehaviour
{
    private int temp_BattleCount;
    private int temp_BossBattle;


    [SerializeField]
    private GameObject bossCutIn;
    [SerializeField]
    private GameObject toNextBattle;
    [SerializeField]
    private GameObject toBossBattle;




    private void Awake()
    {
        temp_BattleCount = PlayerPrefs.GetInt("BattleCount");
        temp_BossBattle = PlayerPrefs.GetInt("BossBattle");

        // From a saved count of 2, after the third battle, the boss cut-in is shown on load.
        if (temp_BattleCount > 1)
        {
            bossCutIn.SetActive(true);
        }
    }

    public void NextBattle()
    {
        temp_BattleCount++;

        PlayerPrefs.SetInt("BattleCount", temp_BattleCount);

        toNextBattle.SetActive(true);
    }

    public void BossBattle()
    {
        temp_BossBattle++;

        PlayerPrefs.SetInt("BossBattle", temp_BossBattle);

        toBossBattle.SetActive(true);
    }
}
