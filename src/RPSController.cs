/*
 * Runs one round of rock-paper-scissors between the player and an enemy. A pick through
 * PickedRock, PickedPaper or PickedScissors sets a choice flag and shows the player's character
 * icon. RPS then takes the enemy's choice from SpawnController.Use, shows its icon, compares the
 * two hands and fills the result text, a result bar and battleResult. roundReset must follow a
 * shown round: it clears the flags and removes the icons and the bar before the next pick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Random = UnityEngine.Random;

public class RPSController : MonoBehaviour
{
    private SpawnController spawnController;
    /// <summary>
    /// Enemy choice code: 0 rock, 1 paper, 2 scissors, as the cases in RPS mark them.
    /// </summary>
    int enemyChoice;
    public bool RockChoice;
    public bool PaperChoice;
    public bool ScissorsChoice;
    string result;
    /// <summary>
    /// Indexed by the same codes as battleResult: 0 win, 1 draw, 2 lose.
    /// </summary>
    [SerializeField] string[] rpsResult = { "Win!", "Draw", "Lose." };
    public int RPSResult = 1;
    public TMP_Text resultText;
    [SerializeField] private Transform playerChoiceIcon;
    [SerializeField] private Transform enemyChoiceIcon;
    [SerializeField] private GameObject rockPrefab;
    [SerializeField] private GameObject paperPrefab;
    [SerializeField] private GameObject scissorsPrefab;
    [SerializeField] private GameObject rockEnemyPrefab;
    [SerializeField] private GameObject paperEnemyPrefab;
    [SerializeField] private GameObject scissorsEnemyPrefab;
    [SerializeField] private GameObject playerSoldierPrefab;
    [SerializeField] private GameObject playerMagePrefab;
    [SerializeField] private GameObject playerArcherPrefab;
    [SerializeField] private Transform focusBar;
    [SerializeField] private GameObject winBarPrefab;
    [SerializeField] private GameObject drawBarPrefab;
    [SerializeField] private GameObject loseBarPrefab;
    /// <summary>
    /// Holds 0 for a win, 1 for a draw, 2 for a loss, or -1 after roundReset; it stays unchanged if
    /// RPS finds no choice flag set.
    /// </summary>
    public int battleResult;

    [SerializeField] private Animator animator;
    void Start()
    {
        spawnController = GetComponent<SpawnController>();
    }

    public void RPS()
    {
        // The first switch only spawns the enemy icon; a value outside 0 to 2 spawns nothing and
        // leaves result and battleResult as they were.
        enemyChoice = spawnController.Use();

        switch (enemyChoice)
        {
           case 0:
                {
                    Instantiate(rockEnemyPrefab, enemyChoiceIcon.transform);
                    break;
                }
           case 1:
                {
                    Instantiate(paperEnemyPrefab, enemyChoiceIcon.transform);
                    break;
                }
            case 2:
                {
                    Instantiate(scissorsEnemyPrefab, enemyChoiceIcon.transform);
                    break;
                }
        }
        
        switch (enemyChoice)
        {
            //ROCK

            case 0:
                {
                    // Flags are tested rock, paper, scissors in that order, so if several are set
                    // the first one decides. For example, enemy rock with only PaperChoice set
                    // gives rpsResult[0], "Win!", a win bar and battleResult 0.
                    if (RockChoice == true)
                    {
                        result = rpsResult[1];
                        Instantiate(drawBarPrefab, focusBar.transform);
                        battleResult = 1;
                    }
                    else if (PaperChoice == true)
                    {
                        result = rpsResult[0];
                        Instantiate(winBarPrefab, focusBar.transform);
                        battleResult = 0;
                    }
                    else if (ScissorsChoice == true)
                    {
                        result = rpsResult[2];
                        Instantiate(loseBarPrefab, focusBar.transform);
                        battleResult = 2;
                    }
                    break;
                }
            
            //PAPER

            case 1:
                {
                    if (RockChoice == true)
                    {
                        result = rpsResult[2];
                        Instantiate(loseBarPrefab, focusBar.transform);
                        battleResult = 2;
                    }
                    else if (PaperChoice == true)
                    {
                        result = rpsResult[1];
                        Instantiate(drawBarPrefab, focusBar.transform);
                        battleResult = 1;
                    }
                    else if (ScissorsChoice == true)
                    {
                        result = rpsResult[0];
                        Instantiate(winBarPrefab, focusBar.transform);
                        battleResult = 0;
                    }
                    break;
                }
                //SCISSORS
            case 2:
                {
                    // Enemy scissors: rock beats it, giving index 0; paper loses with index 2;
                    // scissors draws with index 1.
                    if (RockChoice == true)
                    {
                        result = rpsResult[0];
                        Instantiate(winBarPrefab, focusBar.transform);
                        battleResult = 0;

                    }
                    else if (PaperChoice == true)
                    {
                        result = rpsResult[2];
                        Instantiate(loseBarPrefab, focusBar.transform);
                        battleResult = 2;

                    }
                    else if (ScissorsChoice == true)
                    {
                        result = rpsResult[1];
                        Instantiate(drawBarPrefab, focusBar.transform);
                        battleResult = 1;

                    }
                    break;
                }
        }
        // If no flag was set, result still holds the previous round's text, and that text is shown
        // again.
        resultText.text = result;


    }

    /// <summary>
    /// Each pick maps a hand to a character: rock shows the soldier, paper the mage and scissors
    /// the archer. A pick does not clear the other flags, so a second pick before roundReset leaves
    /// two flags set.
    /// </summary>
    public void PickedRock()
    {
// picked by me
        RockChoice = true;
        Instantiate(playerSoldierPrefab, playerChoiceIcon.transform);
        
    }
    
    public void PickedPaper()
    {
        PaperChoice = true;
        Instantiate(playerMagePrefab, playerChoiceIcon.transform);
        
    }
    public void PickedScissors()
    {
        ScissorsChoice = true;
        Instantiate(playerArcherPrefab, playerChoiceIcon.transform);
        
    }

    /// <summary>
    /// Each holder must have at least one child, as a pick and RPS leave them, or GetChild(0)
    /// throws. Destroy takes effect at the end of the frame, so the old icons still count as
    /// children until then.
    /// </summary>
    public void roundReset()
    {
        RockChoice = false;
        PaperChoice = false;
        ScissorsChoice = false;
        Destroy(playerChoiceIcon.GetChild(0).gameObject);
        Destroy(enemyChoiceIcon.GetChild(0).gameObject);
        Destroy(focusBar.GetChild(0).gameObject);
        battleResult = -1;
    }

}
