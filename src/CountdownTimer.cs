/*
 * Counts down three seconds on a text label, then clears the label and reveals the result object,
 * which Start hides.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour
{
    private float countDown = 3f;    // カウントダウンに使う変数

    public TMP_Text cdText;  // テキスト設定

    [SerializeField]
    private GameObject resultText;

    // 時間経過する前提で初期化（スタートタイミングがそもそもカウントダウンだから）
    void Start()
    {
        resultText.SetActive(false);
    }

    // 一定時間間隔で呼び出してくれる関数
    void Update()
    {
        if (countDown > 0)
        {
            countDown -= Time.deltaTime;
            cdText.text = countDown.ToString("F2");
        }
        else
        {
            // Once time passes zero this branch repeats every frame, re-applying the same finished
            // state.
            countDown = 0;
            cdText.text = "";
            resultText.SetActive(true);
        }
    }

}
