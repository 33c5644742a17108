/*
 * Each frame, counts a timer down from 2 seconds on a slider and colours an HP slider by its
 * value. The timer image turns yellow at three quarters and red at one quarter. Keys D and Space
 * take 50 and 100 HP and H adds 150, capped at 500; all of this stays in the local Hp and never
 * touches PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;                 //  汎用コレクションを扱う時に使う
using UnityEngine.SceneManagement;  

public class Player : MonoBehaviour
{

    private float Hp;

    private float temp_HP;

    public Slider slider;

    [SerializeField]
    private Image hpImage;

    private float maxHp = 500.0f;

    private float timer = 2;

    [SerializeField]
    private Slider timerUI;

    public Image timerimage;

    /// <summary>
    /// Copied from the slider's max each frame, so the thresholds follow any change to that max.
    /// </summary>
    private float timerUIMaxvalue = float.MaxValue;


    void Start()
    {
        slider.value = 500;

        Hp = maxHp;

        timerUI.maxValue = timer;

    }

    void Update()
    {
       //タイム
        timer -= Time.deltaTime;
        timerUI.value = timer;
        timerUIMaxvalue = timerUI.maxValue;
        // With a max of 2, yellow starts at 1.5 s left and red at 0.5 s left; red is checked
        // second, so it wins.
        if (timerUI.value <= timerUIMaxvalue * 3 / 4)
        {
            timerimage.color = Color.yellow;
        }
        if (timerUI.value <= timerUIMaxvalue / 4)
        {
            timerimage.color = Color.red;
        }


        //HP
        float HpColor = slider.value;

        // Exactly 125 or 375 falls to green. Examples: 200 is yellow, 100 is red, 125 is green.
        if (HpColor > 125 && HpColor < 375)
        {
            hpImage.color = Color.yellow;
        }
        else if (HpColor < 125)
        {
           hpImage.color = Color.red;
        }
        else
        {
            hpImage.color = Color.green;
        }

        //仮です
        if (Input.GetKeyDown(KeyCode.D))
        {
            Hp -= 50.0f;

           slider.value = Hp;

        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            Hp -= 100.0f;

            slider.value = Hp;
        }

        if (Input.GetKeyDown(KeyCode.H))
        {
            if (Hp <= maxHp)
            {
                Hp += 150.0f;

                if (Hp > 500)
                {
                    Hp = 500;
                }

                slider.value = Hp;
            }
        }

        // The clamp comes after the slider was set, so it only affects the next change to Hp.
        if (Hp < 0)
        {
          Hp = 0;
        }
    }
}
