/*
 * Slides two text labels apart horizontally, the right one toward +x and the left one toward -x at
 * textMovingSpeed units per second, and stops both once the right label is more than
 * moverightRange past its start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextController : MonoBehaviour
{
    [SerializeField]
    private Text movingRightText; // 右方向に飛ぶテキスト
    [SerializeField]
    private Text movingLeftText; // 左方向に飛ぶテキスト

    public float textMovingSpeed = 2.0f; // ２倍速

    public float moverightRange = 5;  // 個々に調整
    public float moveleftRange = 5;

    private float initialX;  // 最初にテキストが動く場所

    private bool movingLimit;  // これがFalseなら動かす

    private void Awake()
    {
        // Captured in Awake, before any Update has moved the label.
        initialX = movingRightText.rectTransform.anchoredPosition.x;  // テキストが代入されている時点で動く
    }

    // Update is called once per frame
    void Update()
    {
        MoveRighrUp();
    }

    void MoveRighrUp()
    {
        if (movingLimit == false)
        {
            Vector2 anchoredPosition = movingRightText.rectTransform.anchoredPosition;
            // Scaled by frame time, so at speed 2 and range 5 the labels stop just after 2.5
            // seconds.
            anchoredPosition.x += textMovingSpeed * Time.deltaTime;
            movingRightText.rectTransform.anchoredPosition = anchoredPosition;

            Vector2 anchoredPosition_1 = movingLeftText.rectTransform.anchoredPosition;
            anchoredPosition_1.x -= textMovingSpeed * Time.deltaTime;
            movingLeftText.rectTransform.anchoredPosition = anchoredPosition_1;

            if (movingRightText.rectTransform.anchoredPosition.x - initialX > moverightRange)
            {
                // Nothing resets this flag, so the labels move only once.
                movingLimit = true;
            }
        }
    }
}
