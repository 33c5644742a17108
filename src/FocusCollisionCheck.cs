/*
 * Runs a four-second countdown on a slider and a three-decimal label, tinting an image yellow at
 * three quarters and red at one quarter of the slider's maximum. When time runs out or the left
 * mouse button is pressed, the animated marker freezes and the number of 2D colliders under it is
 * logged as a colour; the right button restarts the animation.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FocusCollisionCheck : MonoBehaviour
{
    [SerializeField]
    private Text timer;

    private Animator animator;

    [SerializeField]
    private Slider timerUI;

    private float timerUIMaxvalue = float.MaxValue;

    public Image timerimage;

    float timerNum = 4f;   // 計測時間

    private bool isChecking = true; // 判定するかの変数

    // Start is called before the first frame update
    void Start()
    {
        // The maximum is the starting four seconds, so the colour changes happen at 3 and 1
        // seconds left.
        timerUI.maxValue = timerNum;
        animator = GetComponent<Animator>();
        animator.speed = 1f;

    }

    // Update is called once per frame
    void Update()
    {
        if (isChecking)
        {
            timerNum -= Time.deltaTime;
        }
        //サークルに変数を入れる
        timerUI.value = timerNum;

        //timerUIのmaxValueを取得
        timerUIMaxvalue = timerUI.maxValue;

        if (timerUI.value <= timerUIMaxvalue * 3 / 4)//最大値の3/4
        {
            timerimage.color = Color.yellow;

        }
        if (timerUI.value <= timerUIMaxvalue / 4)
        {
            timerimage.color = Color.red;

        }
        if (timerNum <= 0)
        {
            timerNum = 0;
        }

        timer.text = timerNum.ToString("F3");  // Ｆ３は小数点第３位まで表示させる

        // isChecking only halts the countdown; a left click still stops the marker afterwards, and
        // a right click resumes the animation but not the countdown.
        if ((timerNum <= 0 && isChecking) || Input.GetMouseButtonDown(0))
        {
            StopMarker();
            isChecking = false;
        }
        if (Input.GetMouseButtonDown(1))
        {
            StartMarker();
        }
    }

    private void StopMarker()
    {
        animator.speed = 0f;
        // A zero-direction ray returns the colliders at the point; counts of 1 to 4 log a colour,
        // any other count logs nothing.
        int num = Physics2D.RaycastAll(transform.position, Vector2.zero).Length;

        switch (num)
        {
            case 1:
                Debug.Log("Green");
                break;
            case 2:
                Debug.Log("Yellow");
                break;
            case 3:
                Debug.Log("Red");
                break;
            case 4:
                Debug.Log("Blue");
                break;
            default:
                break;
        }
    }

    private void StartMarker()
    {
        animator.speed = 1;
    }
}
