/*
 * Mirrors the enemy HP held by the BattleResultController on the BattleSystemController object
 * using two sliders: the main one jumps to the new value and is coloured by percentage, while a
 * grey one drains behind it after a delay. LateUpdate samples the HP each frame, and the next
 * FixedUpdate compares it with the last applied value to start one drain per change.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHPBarController : MonoBehaviour
{
    [SerializeField]
    private Slider enemyHPBar;
    [SerializeField]
    private Slider greyHPBar;

    [SerializeField]
    private Image enemyHPBarFill;

    private BattleResultController battleResultController;

    private int waitTime = 1;

    private int startEnemyHP;
    private int currentEnemyHP;

    // Start is called before the first frame update
    void Start()
    {
        // The HP held at Start becomes both bars' maximum.
        battleResultController = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>();

        startEnemyHP = battleResultController.enemyHP;

        currentEnemyHP = startEnemyHP;

        enemyHPBar.maxValue = startEnemyHP;
        greyHPBar.maxValue = startEnemyHP;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        UpdateHPBar(currentEnemyHP);

        if (startEnemyHP != currentEnemyHP)
        {
            StartCoroutine(DamageAnimation(startEnemyHP - currentEnemyHP));
        }

        // Recording the applied value makes each drop start only one drain.
        startEnemyHP = currentEnemyHP;
    }

    private void LateUpdate()
    {
        currentEnemyHP = battleResultController.enemyHP;
    }

    void UpdateHPBar(int currentHP)
    {
        // Percentage of the maximum: 50 of 150 HP gives 33.3, which is yellow, while 49 gives
        // 32.7, which is red; 66 and above is green.
        float hpBarCalculation = 100 * (currentHP / enemyHPBar.maxValue);
        enemyHPBar.value = currentHP;

        if (hpBarCalculation >= 33)
        {
            if (hpBarCalculation < 66)
            {
                enemyHPBarFill.color = Color.yellow;
            }
            else
            {
                enemyHPBarFill.color = Color.green;
            }
        }
        else if (hpBarCalculation < 33)
        {
            enemyHPBarFill.color = Color.red;
        }
        else
        {
            enemyHPBarFill.color = Color.green;
        }
    }

    IEnumerator DamageAnimation(int damageValue)
    {
        yield return new WaitForSeconds(waitTime);

        // A drop from 100 to 70 gives 30 + 20 = 50 one-unit steps at 0.01 s each, after the
        // one-second wait.
        for (int i = 0; i < damageValue + 20; i++)
        {
            greyHPBar.value -= 1;
            yield return new WaitForSeconds(0.01f);
        }
    }
}
