/*
 * When the saved battle count is 1 or less, activates one object chosen at random from the list,
 * each equally likely.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;

public class VictoryRandomizer : MonoBehaviour
{
    public List<GameObject> victoryScenes = new List<GameObject>();

    private void Awake()
    {
        if (PlayerPrefs.GetInt("BattleCount") <= 1)
        {
            victoryScenes[UnityEngine.Random.Range(0, victoryScenes.Count)].SetActive(true);
        }
    }
}
