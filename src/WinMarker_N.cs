/*
 * On a click or Space press, freezes the marker's animator and labels its x position BLUE, RED,
 * YELLOW or GREEN, mirrored around 0. The label goes into result and blue hits are counted in
 * item. The bounds are serialized, but Start overwrites them with fixed values.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;                 //  汎用コレクションを扱う時に使う
using UnityEngine.SceneManagement;  



public class WINMarker_N : MonoBehaviour
{
    Animator animator;

    [SerializeField]
    double RedPosH;
    [SerializeField]
    double RedPosL;

    [SerializeField]
    double BluePosH;
    [SerializeField]
    double BluePosL;

    [SerializeField]
    double YellowPosH;
    [SerializeField]
    double YellowPosL;

    [SerializeField]
    double GreenPosH;
    [SerializeField]
    double GreenPosL;

    /// <summary>
    /// Never reset, so it counts blue hits for the life of the object.
    /// </summary>
    int item;

    public string result;

    void Start()
    {
        // Blue ±0.06, red out to ±0.5, yellow to ±1, green to ±2.
        BluePosH = 0.06;
        BluePosL = -0.06;

        RedPosH = 0.5;
        RedPosL = -0.5;

        YellowPosH = 1;
        YellowPosL = -1;

        GreenPosH = 2;
        GreenPosL = -2;

        animator = GetComponent<Animator>();
    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            // The marker stops on every press, but a press outside ±2 leaves result unchanged.
            animator.speed = 0;

            //マーカーのx座標
            float pos = transform.position.x;

            //右側の判定
            if (pos >= BluePosH && pos <= RedPosH)
            {
                // The right side is tested first and every test is inclusive, so a boundary value
                // takes the earlier band: x = 0.5 is RED.
                Debug.Log("RED");
                result = "RED";
            }
            else if (pos >= RedPosH && pos <= YellowPosH)
            {
                Debug.Log("YELLOW");
                result = "YELLOW";
            }
            else if (pos >= YellowPosH && pos <= GreenPosH)
            {
                Debug.Log("GREEN");
                result = "GREEN";
            }

            //左側の判定
            else if (pos <= BluePosL && pos >= RedPosL)
            {
                Debug.Log("RED");
                result = "RED";
            }
            else if (pos <= RedPosL && pos >= YellowPosL)
            {
                Debug.Log("YELLOW");
                result = "YELLOW";
            }
            else  if (pos <= YellowPosL && pos >= GreenPosL)
            {
                Debug.Log("GREEN");
                result = "GREEN";
            }

            //ブルーマーカー
            else if (pos <= BluePosH && pos >= BluePosL)
            {
                // Reached only for x strictly between -0.06 and 0.06, because the red tests
                // already claim ±0.06 exactly.
                Debug.Log("BLUE");
                result = "BLUE";
                item++;
            }
        }
        // Runs every frame, not only when the marker is stopped.
        Debug.Log(item);
    }
}
