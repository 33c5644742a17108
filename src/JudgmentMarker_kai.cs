/*
 * Sets the marker's animation speed from RPSController's battleResult and, on a click or Space,
 * freezes it and applies damage by how many 2D colliders overlap its position. Both controllers
 * are found on the BattleSystemController object; after one stop, damage stays off until
 * EnableDamage is called.
 */
using UnityEngine;

public class JudgmentMarker_kai : MonoBehaviour
{
    public RPSController controller;

    private Animator animator;

    [SerializeField]
    private GameObject battleEnd;

    public bool doDamage = true;

    private int rpsResult;

    public void DecideTheDestiny()
    {
        // Reads from the object found by name, not from the public controller field.
        rpsResult = GameObject.Find("BattleSystemController").GetComponent<RPSController>().battleResult;
        SetJudgementParameters(rpsResult);
    }

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            if (doDamage)
            {
                StopMarker();
            }   
        }
    }

    public void SetJudgementParameters(int rpsResult)
    {
        // 0 slows the marker to 0.75x, 1 keeps 1x, 2 speeds it to 1.25x; other values leave the
        // speed unchanged.
        switch (rpsResult)
        {
            case 0:
                WinJudgement();
                break;
            case 1:
                DrawJudgement();
                break;
            case 2:
                LoseJudgement();
                break;
            default:
                break;
        }
    }

    private void WinJudgement()
    {
        animator.speed = 0.75f;
    }

    private void DrawJudgement()
    {
        animator.speed = 1f;
    }

    private void LoseJudgement()
    {
        animator.speed = 1.25f;
    }

    private void StopMarker()
    {
        animator.speed = 0f; // アニメータのスピードを0に(静止)
        // One overlapping collider calls LoseDamage, two DrawDamage, three or four WinDamage; any
        // other count applies nothing but still disables damage.
        int num = Physics2D.RaycastAll(transform.position, Vector2.zero).Length;
        BattleResultController battleResultController = GameObject.Find("BattleSystemController").GetComponent<BattleResultController>();

        switch (num)
        {
            case 1:
                Debug.Log("Green");
                battleResultController.LoseDamage();
                break;
            case 2:
                Debug.Log("Yellow");
                battleResultController.DrawDamage();
                break;
            case 3:
                Debug.Log("Red");
                battleResultController.WinDamage();
                break;
            case 4:
                Debug.Log("Blue");
                battleResultController.WinDamage();
                break;
        }

        // Stops a later click or Space press from applying damage a second time.
        DisableDamage();
    }


    public void EnableDamage()
    {
        doDamage = true;
    }

    public void DisableDamage()
    {
        doDamage = false;
    }
}
