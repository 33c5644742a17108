/*
 * Rolls dice that decide whether character skills succeed and, on success, shows the skill cut-in
 * and plays a voice line through AudioScript. SetArcherSkill and SetMageSkill roll and store the
 * outcome in winRange, which BeckoningDarkness, ArrowOfDivineJudgement and the Play methods read
 * later. IndomitableSpirit rolls and acts in one call. ResetSkills clears the flags and the stored
 * outcome.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class SkillsScript : MonoBehaviour
{
    [SerializeField]
    private GameObject skillCutIn;

    private int rollRangeLow;
    private int rollRangeHigh;
    private int diceRoll;


    public bool archerSkillActive; // true for when Archer runs
    public bool mageSkillActive;  // true for when Mage runs
    public bool warriorSkillActive; //true for when Warrior runs

    public bool winRange;

    private AudioScript audioScript;

    // Start is called before the first frame update
    void Start()
    {
        // An object named SoundController with an AudioScript must exist when this starts.
        audioScript = GameObject.Find("SoundController").GetComponent<AudioScript>();
    }

    public bool IndomitableSpirit()
    {
        rollRangeLow = 1;
        rollRangeHigh = 5;
        // Integer Random.Range excludes its upper bound, so adding one makes 5 reachable: the roll
        // is 1 to 5, with success on 1 or 2, a 2 in 5 chance.
        diceRoll = Random.Range(rollRangeLow, rollRangeHigh + 1);
        winRange = diceRoll == 1 || diceRoll == 2; //true if in win range, false if lose range
        if (winRange)
        {
            
            skillCutIn.SetActive(true);
           StartCoroutine(WaitBeforeVoiceline());
           audioScript.PlayRandomWarriorSkillQuip();
            return true;
        }
        return false;
    }
   
    /// <summary>
    /// Rolls nothing and returns the last stored outcome, so it must come after SetMageSkill; after
    /// ResetSkills it gives false.
    /// </summary>
    public bool BeckoningDarkness()
    {
        if (winRange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns 50 when the last stored roll succeeded, for example a roll of 4 from SetArcherSkill,
    /// and 0 otherwise.
    /// </summary>
    public int ArrowOfDivineJudgement()
    {
        if (winRange)
        {
            return 50;
        }
        return 0;
    }

    public void SetArcherSkill()
    {
        archerSkillActive = true;
        rollRangeLow = 1;
        rollRangeHigh = 20;
        diceRoll = Random.Range(rollRangeLow, rollRangeHigh + 1);
        // The roll is 1 to 20, with success on 1 to 6, a 6 in 20 (30%) chance.
        winRange = diceRoll >= 1 && diceRoll <= 6;
    }

    public void SetMageSkill()
    {
        mageSkillActive = true;
        rollRangeLow = 1;
        rollRangeHigh = 10;
        diceRoll = Random.Range(rollRangeLow, rollRangeHigh + 1);
        // The roll is 1 to 10, with success on 1 to 6, a 60% chance.
        winRange = diceRoll >= 1 && diceRoll <= 6;
    }

    public void SetWarriorSkill()
    {
        warriorSkillActive = true;
    }

    public void ResetSkills()
    {
       archerSkillActive = false;
       mageSkillActive = false;
       warriorSkillActive = false;
       winRange = false;
    }

    IEnumerator WaitBeforeVoiceline()
    {
        yield return new WaitForSeconds(0.25f);
    }

    public void PlayArchSkill()
    {
        // winRange is shared by every roll, so the archer flag ties this check to a run where
        // SetArcherSkill was called.
        if (winRange && archerSkillActive)
        {
            skillCutIn.SetActive(true);
            StartCoroutine(WaitBeforeVoiceline());
            audioScript.PlayRandomArcherSkillQuip();
        }
    }

    public void PlayWizzySkill()
    {
        if (winRange && mageSkillActive)
        {
            skillCutIn.SetActive(true);
            StartCoroutine(WaitBeforeVoiceline());
            audioScript.PlayRandomMageSkillQuip();
        }
    }
}
