/*
 * Mirrors the "PlayerHP" pref onto a slider each frame. The fill is red below 125, yellow strictly
 * between 125 and 375, and green otherwise, including exactly 125.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;                 //  汎用コレクションを扱う時に使う
using UnityEngine.SceneManagement; 


public class PlayerHPBarController : MonoBehaviour
{
    int temp_currentHP;

    [SerializeField]
    private Slider hpBar;

    [SerializeField]
    private Image hpFill;

    void Start()
    {
        temp_currentHP = PlayerPrefs.GetInt("PlayerHP");
    }

    void Update()
    {
        UpdateHPBar(temp_currentHP);
    }

    /// <summary>
    /// Read after every Update has run, so changes other scripts write to the pref this frame show
    /// on the next frame.
    /// </summary>
    void LateUpdate()
    {
        temp_currentHP = PlayerPrefs.GetInt("PlayerHP");
    }

    void UpdateHPBar(int currentHP)
    {
        hpBar.value = currentHP;

        if (currentHP > 125 && currentHP < 375)
        {
            hpFill.color = Color.yellow;
        }
        else if (currentHP < 125)
        {
            hpFill.color = Color.red;
        }
        else
        {
            hpFill.color = Color.green;
        }
    }
}
