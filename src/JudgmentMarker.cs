/*
 * A moving marker whose x position, at the moment the player clicks or presses Space, picks a zone
 * and applies that round through the BattleResultController on "BattleSystemController". First,
 * DecideTheDestiny or SetWarriorParameters sets the zone bounds and the animator speed from the
 * RPS result: 0 win, 1 draw, 2 lose. StopMarker freezes the marker, tests zones outward on each
 * side, and starts skills when SkillsScript's winRange and a class flag are both set. After
 * waitTime it shows a continue, victory or defeat object. doDamage lets only one stop be handled
 * per round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JudgmentMarker : MonoBehaviour
{
    //Marker Stuff
    public bool doDamage = true;
    /// <summary>
    /// Set false only by a warrior redo from LoseDamage; the check after the zone chain then
    /// returns early and sets it back to true.
    /// </summary>
    private bool warriorSkillWon = true;
    /// <summary>
    /// Delay before the end-of-round decision: normally 1.25 s, 3.5 s when a skill delays damage,
    /// and reset to 1.25 by each decision method.
    /// </summary>
    private float waitTime = 1.25f;
    //Specific Stuff
    public RPSController controller;
    /// <summary>
    /// Its speed drives the marker's motion; each judgement sets it and StopMarker sets it to 0.
    /// </summary>
    private Animator animator;

    /// <summary>
    /// Refreshed after a blue stop awards a potion.
    /// </summary>
    [SerializeField] private PotionButtonController pbc;

    /// <summary>
    /// battleEnd means the battle goes on, victoryTransition is a normal win, supremeTransition a
    /// boss win, and defeatTransition a loss.
    /// </summary>
    [SerializeField] private GameObject battleEnd;
    [SerializeField] private GameObject victoryTransition;
    [SerializeField] private GameObject supremeTransition;
    [SerializeField] private GameObject defeatTransition;

    /// <summary>
    /// Each H/L pair mirrors around x = 0; the bands run outward from blue to red to yellow to
    /// green.
    /// </summary>
    private float RedPosH;
    private float RedPosL;

    private float YellowPosH;
    private float YellowPosL;

    private float GreenPosH;
    private float GreenPosL;

    private float BluePosH;
    private float BluePosL;

    private int temp_BossBattle;

    //ロック
    private int rpsResult;

    public void DecideTheDestiny()
    {
        // Reads the finished RPS result and sets this round's bounds from it.
        rpsResult = GameObject.Find("BattleSystemController").GetComponent<RPSController>().battleResult;
        SetJudgementParameters(rpsResult);
    }
    void Awake()
    {
        animator = GetComponent<Animator>();
        temp_BossBattle = PlayerPrefs.GetInt("BossBattle");
    }

    // Update is called once per frame
    void Update()
    {
        // Input counts only while doDamage is true; StopMarker clears it, so extra clicks do
        // nothing until EnableDamage runs.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            if (doDamage == true)
            {
                StopMarker();
            }
        }
    }

    //Set the variables of the judgment marker based on the result of RPS
    public void SetJudgementParameters(int rpsResult)
    {
        // Any value other than 0, 1 or 2 leaves the previous bounds and speed in place.
        switch (rpsResult)
        {
            case 0:
                {
                    WinJudgement();
                    break;
                }
            case 1:
                {
                    DrawJudgement();
                    break;
                }
            case 2:
                {
                    LoseJudgement();
                    break;
                }
            default:
                return;
        }
    }

    //Warrior's version of the function
    public void SetWarriorParameters(int rpsResult)
    {
        // For the warrior redo, a draw or a loss both get the draw ranges, so a lost RPS round is
        // retried at 1.25 speed with red at ±0.4, not 1.5 and ±0.25.
        switch (rpsResult)
        {
            case 0:
                {
                    WinJudgement();
                    break;
                }
            case 1:
            case 2:
                {
                    DrawJudgement();
                    break;
                }
            default:
                return;
        }
    }

    //Setting the variables of the marker when the player wins RPS
    private void WinJudgement()
    {
        // Win ranges: blue ±0.06, red out to ±0.5, yellow to ±1, green to ±2, at normal speed.
        animator.speed = 1f;

        BluePosH = 0.06f;
        BluePosL = -0.06f;

        RedPosH = 0.5f;
        RedPosL = -0.5f;

        YellowPosH = 1;
        YellowPosL = -1;

        GreenPosH = 2;
        GreenPosL = -2;
    }

    //Setting the variables of the marker when RPS results in a draw
    private void DrawJudgement()
    {
        // Blue has zero width here, and x = 0 already meets the right-red test first, so after a
        // draw or a loss no stop lands on blue.
        animator.speed = 1.25f;

        BluePosH = 0f;
        BluePosL = 0f;

        RedPosH = 0.4f;
        RedPosL = -0.4f;

        YellowPosH = 1;
        YellowPosL = -1;

        GreenPosH = 2;
        GreenPosL = -2;
    }

    //Setting the variables of the marker when the player loses RPS
    private void LoseJudgement()
    {
        // The fastest speed and the narrowest red band (±0.25) make a good stop hardest after a
        // lost RPS round.
        animator.speed = 1.5f;

        BluePosH = 0f;
        BluePosL = 0f;

        RedPosH = 0.25f;
        RedPosL = -0.25f;

        YellowPosH = 1;
        YellowPosL = -1;

        GreenPosH = 2;
        GreenPosL = -2;
    }

    //Stop the marker during battle
    private void StopMarker()
    {
        // Freezes the marker so the x read below is where the player stopped it.
        animator.speed = 0;

        //get the x position / check position based on that position
        float pos = transform.position.x;

        // Read before the branches; only a plain blue win adds to it.
        int temp_Value = PlayerPrefs.GetInt("Potion");

        //Right Side
        if (pos >= BluePosH && pos <= RedPosH)
        {
            // Right red, from BluePosH to RedPosH. Tests are inclusive and run in order, so a
            // boundary such as x = 0.5 counts as red, not yellow. With the archer skill and
            // winRange, the archer animation plays and WinDamage comes 2 s later.
            Debug.Log("RED Right");
            //Special Case for skill- Arrow of Divine Judgement
            if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().archerSkillActive)
            {
                waitTime = 3.50f;
                GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().PlayArchSkill();
                StartCoroutine(DealWinDamage());
            }
            else
            {
                GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().WinDamage();
            }
        }
        else if (pos >= RedPosH && pos <= YellowPosH)
        {
            // Yellow counts as a draw. With the mage skill and winRange, the wizard animation
            // plays and DrawDamage comes 2 s later.
            Debug.Log("YELLOW");
            //Special Case for skill- Time To Pay
            if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().mageSkillActive)
            {
                waitTime = 3.50f;
                GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().PlayWizzySkill();
                StartCoroutine(DealDrawDamage());
            }
            else
            {
                GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().DrawDamage();
            }
        }
        else if (pos >= YellowPosH && pos <= GreenPosH)
        {
            // Green counts as a loss. The mage case delays LoseDamage by 2 s. The warrior case
            // blocks input, then calls LoseDamage at once. If that returns false, the marker is
            // already moving again with warrior ranges, and input comes back after 2 s.
            Debug.Log("GREEN");
            //Special Cases
            if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().mageSkillActive)
            {
                waitTime = 3.50f;
                GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().PlayWizzySkill();
                StartCoroutine(DealLoseDamage());
            }else if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().warriorSkillActive)
            {
                DisableDamage();
                warriorSkillWon = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().LoseDamage();
                if (warriorSkillWon == false)
                {
                    StartCoroutine(DelayEnableDmg());
                }
            }
            else
            {
                warriorSkillWon = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().LoseDamage();
            }
        }


        //Left Side
        else if (pos <= BluePosL && pos >= RedPosL)
        {
            // Left red mirrors the right red band, from -BluePosH down to -RedPosH, with the same
            // archer handling.
            Debug.Log("RED");
            //Special Case for skill- Arrow of Divine Judgement
            if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().archerSkillActive)
            {
                waitTime = 3.50f;
                GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().PlayArchSkill();
                StartCoroutine(DealWinDamage());
            }
            else
            {
                GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().WinDamage();
            }
        }
        else if (pos <= RedPosL && pos >= YellowPosL)
        {
            // Left yellow mirrors the right yellow band, with the same delayed mage draw.
            Debug.Log("YELLOW");
            //Special Case for skill- Time To Pay
            if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().mageSkillActive)
            {
                waitTime = 3.50f;
                GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().PlayWizzySkill();
                StartCoroutine(DealDrawDamage());
            }
            else
            {
                GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().DrawDamage();
            }
        }
        else if (pos <= YellowPosL && pos >= GreenPosL)
        {
            // Left green mirrors the right green band, with the same mage and warrior handling.
            Debug.Log("GREEN");
            //Special Cases
            if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().mageSkillActive)
            {
                waitTime = 3.50f;
                GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().PlayWizzySkill();
                StartCoroutine(DealLoseDamage());
            }else if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().warriorSkillActive)
            {
                DisableDamage();
                warriorSkillWon = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().LoseDamage();
                if (warriorSkillWon == false)
                {
                    StartCoroutine(DelayEnableDmg());
                }
            }
            else
            {
                warriorSkillWon = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().LoseDamage();
            }
        }

        //ブルーマーカー
        else if (pos <= BluePosH && pos >= BluePosL)
        {
            // Blue is tested last, so it only catches x strictly between the blue bounds, for
            // example 0.03 after a win. A plain win here also stores one more potion and refreshes
            // its label; the archer path gives no potion.
            Debug.Log("BLUE");
            //Special Case for skill- Arrow of Divine Judgement
            if (GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().winRange
                    && GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().archerSkillActive)
            {
                waitTime = 3.50f;
                GameObject.Find("BattleSystemController").GetComponent<SkillsScript>().PlayArchSkill();
                StartCoroutine(DealWinDamage());
            }
            else
            {
                GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().WinDamage();

                temp_Value++;
                PlayerPrefs.SetInt("Potion", temp_Value);
                pbc.UpdatePotionCount();
            }
        }

        // After a warrior redo, the round stays open: no input block and no decision, so the next
        // stop finishes it.
        if (warriorSkillWon == false)
        {
            warriorSkillWon = true;
            return;
        }

        // A stop outside ±2 matches no zone, yet it still reaches this point, so the decision runs
        // with no damage dealt.
        DisableDamage();

        // Re-read so that the boss or normal decision matches the current pref.
        temp_BossBattle = PlayerPrefs.GetInt("BossBattle");
        if (temp_BossBattle == 0)
        {
            StartCoroutine(WaitATick());
        }
        else
        {
            StartCoroutine(WaitATickBossVer());
        }
    
    }

    //check if game should end/continue
    private void CompletedBattleDecision()
    {
        // Decision 0 shows battleEnd, 1 shows victoryTransition, 2 shows defeatTransition; any
        // other value is treated like 0.
        int decision = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().BattleDecision();
        waitTime = 1.25f;
        switch (decision)
        {
            //Keep going
            case 0:
            {
                battleEnd.SetActive(true);
                break;
            }
            //Win
            case 1:
            {
                victoryTransition.SetActive(true);
                break;
            }
            //Lose
            case 2:
            {
                defeatTransition.SetActive(true);
                break;
            }
            default:
            {
                battleEnd.SetActive(true);
                break;
            }
        }
    }

    //check if game should end/continue
    private void CompletedBossDecision()
    {
        // Same as the normal decision, but a win shows supremeTransition.
        int decision = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().BossDecision();
        waitTime = 1.25f;
        switch (decision)
        {
            //Keep going
            case 0:
                {
                    battleEnd.SetActive(true);
                    break;
                }
            //Win
            case 1:
                {
                    supremeTransition.SetActive(true);
                    break;
                }
            //Lose
            case 2:
                {
                    defeatTransition.SetActive(true);
                    break;
                }
            default:
                {
                    battleEnd.SetActive(true);
                    break;
                }
        }
    }

    //Enables the damage during battle
    public void EnableDamage()
    {
        doDamage = true;
    }

    //Disables damage. Useful for skills
    public void DisableDamage()
    {
        doDamage = false;
    }



    //When battle is completed, this is what happens
    IEnumerator WaitATick()
    {
        // With a skill, waitTime is 3.5 s and the delayed damage comes at 2 s, so the decision
        // reads HP after that damage has been applied.
        yield return new WaitForSeconds(waitTime);
        CompletedBattleDecision();
    }

    //Delays enabling the damage back again
    IEnumerator DelayEnableDmg()
    {
        // Lets the player stop the marker again 2 s after a warrior redo.
        yield return new WaitForSeconds(2.00f);
            EnableDamage();
    }

    //Boss version of the function
    IEnumerator WaitATickBossVer()
    {
        yield return new WaitForSeconds(waitTime);
        CompletedBossDecision();
    }

    /// <summary>
    /// The 2 s wait lets the skill animation play before the enemy's HP changes.
    /// </summary>
    IEnumerator DealWinDamage()
    {
       
        yield return new WaitForSeconds(2.00f);
        WinDamageThing();
    }

    IEnumerator DealDrawDamage()
    {
        yield return new WaitForSeconds(2.00f);
        DrawDamageThing();
    }

    IEnumerator DealLoseDamage()
    {
        yield return new WaitForSeconds(2.00f);
        LoseDamageThing();
    }

    private void WinDamageThing()
    {
        GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().WinDamage();

    }

    private void DrawDamageThing()
    {
        GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().DrawDamage();

    }

    private void LoseDamageThing()
    {
        // The result is stored after the end-of-round check has already run for this stop.
        warriorSkillWon = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>().LoseDamage();

    }
}
