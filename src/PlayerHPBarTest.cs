/*
 * Shows the player HP saved in PlayerPrefs on a coloured main bar and a grey bar that follows
 * after a delay, stepping down for damage and up for healing. LateUpdate re-reads the saved value
 * each frame and the next FixedUpdate starts one animation per change.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHPBarTest : MonoBehaviour
{
    [SerializeField]
    private Slider hpBar;
    [SerializeField]
    private Slider greyHPBar;
    [SerializeField]
    private Image hpFill;

    private int temp_currentHP;

    private int waitTime = 1;

    private int startHP;

    // Start is called before the first frame update
    void Start()
    {
        startHP = PlayerPrefs.GetInt("PlayerHP");
        temp_currentHP = startHP;

        // Only the grey bar is seeded here; the main bar gets its value on the first FixedUpdate.
        greyHPBar.value = temp_currentHP;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        UpdateHPBar(temp_currentHP);

        if(startHP != temp_currentHP)
        {
            StartCoroutine(DamageAnimation(startHP - temp_currentHP));
        }

        startHP = temp_currentHP;
    }

    private void LateUpdate()
    {
        temp_currentHP = PlayerPrefs.GetInt("PlayerHP");
    }

    void UpdateHPBar(int currentHP)
    {
        hpBar.value = currentHP;

        // Thresholds are in HP points: below 125 is red, 125 to 374 yellow, 375 and above green.
        if (currentHP >= 125)
        {
            if (currentHP < 375)
            {
                hpFill.color = Color.yellow;
            }
            else
            {
                hpFill.color = Color.green;
            }
        }
        else if(currentHP < 125)
        {
            hpFill.color = Color.red;
        }
        else
        {
            hpFill.color = Color.green;
        }
    }

    IEnumerator DamageAnimation(int damageValue)
    {
        yield return new WaitForSeconds(waitTime);

        // A drop from 500 to 460 gives 40, so the bar moves down by 1 for 50 steps; a heal gives a
        // negative value and Sign turns each step upward.
        for(int i = 0; i < Mathf.Abs(damageValue) + 10; i++)
        {
            greyHPBar.value -= Mathf.Sign(damageValue);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(waitTime);
    }


}
