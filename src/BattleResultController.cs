/*
 * Tracks enemy HP and the round count for one battle, applies each judged round's damage, and
 * keeps player HP in PlayerPrefs under "PlayerHP". JudgmentMarker calls WinDamage, DrawDamage or
 * LoseDamage after the marker stops, then asks BattleDecision or BossDecision for 0 (ongoing), 1
 * (win) or 2 (lose). Because && binds tighter than ||, BattleDecision loses when player HP is 0 or
 * less, or after more than two rounds if enemy HP is at least player HP. Otherwise it wins when
 * the enemy is at 0 or more than two rounds have passed. BossDecision loses after more than four
 * rounds with the enemy still alive. Skill flags on the SkillsScript of this object change damage
 * and effects.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;                 //  汎用コレクションを扱う時に使う
using UnityEngine.SceneManagement; 

public class BattleResultController : MonoBehaviour
{
    //imports text from unity
    [SerializeField] private Text playerHPText;
    [SerializeField] private Text enemyHPText;

    //Effect Stuff
    [SerializeField] private GameObject swordAtkFX;
    [SerializeField] private GameObject arrowAtkFX;
    [SerializeField] private List<GameObject> wizzyAtkFX;

    /// <summary>
    /// Cached copy of the "PlayerHP" pref, refreshed in Start, DrawDamage and UpdatePlayerHP.
    /// BattleDecision, BossDecision and PlayerDeath read this copy, not the pref itself.
    /// </summary>
    private int tempPlayerHP;
    public int enemyHP;

    public int damageToEnemy;

    /// <summary>
    /// Counts rounds that were judged. WinDamage and DrawDamage raise it, and so does
    /// UpdatePlayerHP when canIncreaseRound is true; the decision methods compare it with 2 and 4.
    /// </summary>
    private int roundCount;

    private int temp_BossBattle;

    private SkillsScript skillScript;
    private int addedDamage;

    //Variables for Warrior Damage
    private JudgmentMarker judgmentMarker;
    private int rpsResult;

    

    //AudioStuff
    private AudioScript audioScript;

    void Awake()
    {
        skillScript = GetComponent<SkillsScript>();
        // A missing key reads as 0, which gives the normal 150 HP enemy; any positive value gives
        // the 300 HP boss.
        temp_BossBattle = PlayerPrefs.GetInt("BossBattle");
        if (temp_BossBattle > 0)
        {
            enemyHP = 300;
        }
        else
        {
            enemyHP = 150;
        }
    }

    void Start()
    {
        tempPlayerHP = PlayerPrefs.GetInt("PlayerHP");
        playerHPText.text = PlayerPrefs.GetInt("PlayerHP").ToString();
        enemyHPText.text = enemyHP.ToString();

        // The scene needs an object named "SoundController" with an AudioScript, because
        // LoseDamage plays the hurt sound through it.
        audioScript = GameObject.Find("SoundController").GetComponent<AudioScript>();
    }

    // Win Damage
    public void WinDamage()
    {
        // Reset each round so that an archer bonus from an earlier round is not added again.
        addedDamage = 0;
        // Skill Usage
        if (skillScript.archerSkillActive)
        {
            addedDamage = skillScript.ArrowOfDivineJudgement();
            arrowAtkFX.SetActive(true);
        }

        damageToEnemy = 100;

        //apply damage
        enemyHP -= (damageToEnemy + addedDamage);
        // Clamp so the label never shows a negative value. Example: 150 HP, first win leaves 50,
        // second win gives -50, which becomes 0.
        if(enemyHP < 0)
        {
            enemyHP = 0;
        }
        enemyHPText.text = enemyHP.ToString();
        roundCount++;
        // Any finished win round re-arms the warrior's one redo.
        canRedoFocus = true;

        if (skillScript.warriorSkillActive)
        {
            swordAtkFX.SetActive(true);
        }
        if (skillScript.mageSkillActive)
        {
            // Random.Range with ints excludes the upper bound, so any index of the list can be
            // picked; the list needs at least one entry.
            wizzyAtkFX[Random.Range(0, wizzyAtkFX.Count)].SetActive(true);
        }
    }

    //Draw Damage
    public void DrawDamage()
    {
        // Re-read from the pref so that HP restored by a potion since the last round is included.
        tempPlayerHP = PlayerPrefs.GetInt("PlayerHP");
        // Skill Usage
        if (skillScript.mageSkillActive)
        {
            wizzyAtkFX[Random.Range(0, wizzyAtkFX.Count)].SetActive(true);
            // With the mage skill on, the player loses nothing when BeckoningDarkness returns
            // true; otherwise, and whenever the mage skill is off, the player loses 50.
            if (skillScript.BeckoningDarkness())
            {
                //Do nothing
            }
            else
            {
                tempPlayerHP -= 50;
            }
        }
        else
        {
            tempPlayerHP -= 50;
        }
        
        // A draw also hurts the enemy: 150 becomes 100.
        damageToEnemy = 50;

        

        //apply damage
        enemyHP -= damageToEnemy;
        // Player HP is stored without a clamp, so it can go below 0, and the decision methods
        // treat that as a loss.
        PlayerPrefs.SetInt("PlayerHP", tempPlayerHP);
        if(enemyHP < 0)
        {
            enemyHP = 0;
        }
        enemyHPText.text = enemyHP.ToString();
        playerHPText.text = PlayerPrefs.GetInt("PlayerHP").ToString();
        roundCount++;
        canRedoFocus = true;
        

        if (skillScript.warriorSkillActive)
        {
            swordAtkFX.SetActive(true);
        }
        if (skillScript.archerSkillActive)
        {
            arrowAtkFX.SetActive(true);
        }

        
    }

    //Lose Damage
    public bool LoseDamage()
    {
        // Skill Usage
        if (skillScript.mageSkillActive)
        {            
            // The mage path always counts as a finished loss round and returns true; a true
            // BeckoningDarkness result only removes the 100 damage.
            if (skillScript.BeckoningDarkness())
            {
                UpdatePlayerHP(0, true);
            }
            else
            {
                UpdatePlayerHP(100, true);
                audioScript.PlayHurtNoise();
            }
                       
            return true;
        }
        else if (skillScript.warriorSkillActive && canRedoFocus == true)
        {
            // When the warrior's IndomitableSpirit returns true, the round is retried. The marker
            // gets warrior ranges from the current RPS result, no HP or round is taken, and false
            // tells JudgmentMarker to skip the end-of-round decision.
            if (skillScript.IndomitableSpirit())
            {
                // Both objects are found by name each time: "BattleSystemController" for the RPS
                // result and "Marker" for the JudgmentMarker.
                rpsResult = GameObject.Find("BattleSystemController").GetComponent<RPSController>().battleResult;
                judgmentMarker = GameObject.Find("Marker").GetComponent<JudgmentMarker>();
                Debug.Log(rpsResult);
                judgmentMarker.SetWarriorParameters(rpsResult);
                canRedoFocus = false;

                // Damage 0 with no round increase only refreshes the HP label.
                UpdatePlayerHP(0, false);

                return false;
            }
            else
            {
                // A failed redo roll costs 100 HP and leaves canRedoFocus as it was.
                UpdatePlayerHP(100, true);
                audioScript.PlayHurtNoise();
                return true;
            }
            
        }
        else
        {
            // Plain loss: 100 damage, and the warrior redo is re-armed for later rounds.
            UpdatePlayerHP(100, true);
            canRedoFocus = true;
            audioScript.PlayHurtNoise();
            return true;
        }
        
    }

    //Update PlayerHP Indicator
    private void UpdatePlayerHP(int enemyDamage, bool canIncreaseRound)
    {
        // Reads the pref, subtracts, writes it back and shows it. Example: 500 minus 100 stores
        // 400.
        tempPlayerHP = PlayerPrefs.GetInt("PlayerHP");
        tempPlayerHP -= enemyDamage;
        PlayerPrefs.SetInt("PlayerHP", tempPlayerHP);
        playerHPText.text = PlayerPrefs.GetInt("PlayerHP").ToString();

        // Only the warrior redo passes false, so the retried stop does not use up a round.
        if (canIncreaseRound)
        {
            roundCount++;
            return;
        }
        else
        {

            return;
        }
    }

    //Do when battle is over
    public int BattleDecision()
    {
        //check which conditions are met
        if (tempPlayerHP <= 0 || enemyHP >= tempPlayerHP && roundCount > 2)
        {
            //lose condition,
            return 2;
        }
        else if (enemyHP <= 0 || roundCount > 2)
        {
            //win
            return 1;
        }
        else
        {
            //ongoing
            return 0;
        }
            
    }

    //Do when battle is over
    public int BossDecision()
    {
        //check which conditions are met
        if (tempPlayerHP <= 0 || enemyHP > 0 && roundCount > 4)
        {
            //lose condition,
            return 2;
        }
        else if (enemyHP <= 0)
        {
            //win
            return 1;
        }
        else
        {
            //ongoing
            return 0;
        }
            
    }

    /// <summary>
    /// Reads the cached tempPlayerHP, so it reflects HP as of the last refresh in this class.
    /// </summary>
    public bool PlayerDeath()
    {
        if (tempPlayerHP <= 0)
            return true;
        else
            return false;
    }

    // Rock Paper Scissors Part
    public void CheckBattleSatus()
    {
        // Asks the RPSController on the object named "BattleSystemController" to start the next
        // rock-paper-scissors round.
        GameObject.Find("BattleSystemController").GetComponent<RPSController>().roundReset();
    }

    //Extra Variables

    //Checks if Focus Skill can be used or not.
    private bool canRedoFocus = true;
}
