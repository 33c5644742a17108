/*
 * Builds an enemy party of values 0 to 2, each picking one of three prefabs and sprites, and lets
 * callers take members one at a time at random. A party holds one of each value plus two random
 * ones, or four random ones in a boss battle, and is sorted so list index i matches slot i. Use
 * marks a taken entry with 50 and tints its spawned object, and Clear destroys the first child at
 * each slot of the previous party.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;


public class SpawnController : MonoBehaviour
{
    [SerializeField] // ◇グーチョキパーの受け皿◇
    private GameObject rockPrefab; // グー
    [SerializeField]
    private GameObject paperPrefab; // パー
    [SerializeField]
    private GameObject scissorsPrefab; // チョキ
    [SerializeField]
    private Sprite rockEnemySprite; // グー
    [SerializeField]
    private Sprite paperEnemySprite; // パー
    [SerializeField]
    private Sprite scissorsEnemySprite; // チョキ
    private Sprite rock; // グーの受け皿（画像を放り込むため）
    /// <summary>
    /// Indexes line up with the pos or bossPos slots; a taken entry holds 50.
    /// </summary>
    public List<int> EnemyParty = new List<int>();
    [SerializeField]
    private List<GameObject> enemyFieldParty = new List<GameObject>();
    /// <summary>
    /// Number of members Use can still hand out; reset to the party size on each spawn.
    /// </summary>
    private int clickCount; // クリックした回数を記録しておく

    [SerializeField]
    private Transform[] pos;
    [SerializeField]
    private Transform[] bossPos;
    /// <summary>
    /// Read once in Awake; zero means a normal battle.
    /// </summary>
    private int temp_BossBattleCheck;

    private void Awake()
    {
        temp_BossBattleCheck = PlayerPrefs.GetInt("BossBattle");
    }

    public void SpawnButtonFunction() // 生成する関数
    {
        // Runs before the list is emptied because Clear uses the old count to know which slots to
        // empty.
        Clear();
        EnemyParty.Clear();

        // 最初に絵柄を必ず１種類ずつ入れる動作
        EnemyParty.Add(0);
        EnemyParty.Add(1);
        EnemyParty.Add(2);

        for (int setCount = 0; setCount < 2; setCount++)
        {
            EnemyParty.Add(UnityEngine.Random.Range(0, 3)); // 残る２個はランダム
        }


        if (temp_BossBattleCheck > 0)
        {
            // ボス戦なら+2
            for (int setCount = 0; setCount < 2; setCount++)
            {
                EnemyParty.Add(UnityEngine.Random.Range(0, 3));
            }
            Debug.Log("Boss Party Created");
        }


        // クリックカウントにリストの数を代入
        clickCount = EnemyParty.Count;
        // Sorting groups equal values, for example 0,1,2,2,0 becomes 0,0,1,2,2.
        EnemyParty.Sort();

        // 通常時のスプライト
        if (temp_BossBattleCheck == 0)
        {
            // enemyFieldParty needs an entry per member; in boss battles these sprites are left
            // unchanged.
            for (int i = 0; i < EnemyParty.Count; i++)
            {
                switch (EnemyParty[i])
                {
                    case 0:  // 0が来た場合は
                        enemyFieldParty[i].GetComponent<SpriteRenderer>().sprite = rockEnemySprite; // 敵の画像をセットして
                        break;  // 抜ける
                    case 1:  // 以下同様
                        enemyFieldParty[i].GetComponent<SpriteRenderer>().sprite = paperEnemySprite;
                        break;
                    case 2:
                        enemyFieldParty[i].GetComponent<SpriteRenderer>().sprite = scissorsEnemySprite;
                        break;
                }
            }
        }


        if (temp_BossBattleCheck == 0)
        // 通常時のキャラクター出現
        {
            for (int j = 0; j < EnemyParty.Count; j++)
            {
                switch (EnemyParty[j])
                {
                    case 0:  // 0が来た場合は
                        // pos needs one slot per member, five in a normal battle; bossPos needs
                        // seven.
                        Instantiate(rockPrefab, pos[j]);  // 敵を出現させて
                        break;  // 抜ける
                    case 1:  // 以下同様
                        Instantiate(paperPrefab, pos[j]);
                        break;
                    case 2:
                        Instantiate(scissorsPrefab, pos[j]);
                        break;
                }
            }
        }
        else
        // ボス戦のキャラクター出現
        {
            for (int k = 0; k < EnemyParty.Count; k++)
            {
                switch (EnemyParty[k])
                {
                    case 0:  // 0が来た場合は
                        Instantiate(rockPrefab, bossPos[k]);  // 敵を出現させて
                        break;  // 抜ける
                    case 1:  // 以下同様
                        Instantiate(paperPrefab, bossPos[k]);
                        break;
                    case 2:
                        Instantiate(scissorsPrefab, bossPos[k]);
                        break;
                }
            }
        }


    }

    public void Clear()
    {
        for (int i = 0; i < EnemyParty.Count; i++)
        {
            // Destroy is carried out at the end of the frame, so within that frame child 0 is
            // still the old object.
            Destroy((temp_BossBattleCheck == 0 ? pos[i] : bossPos[i]).transform.GetChild(0).gameObject);
        }
    }


    public int Use() // 使う時の関数
    {
        // Decrementing first lets the call after the last member detect the empty party.
        clickCount--; // クリックするたびにクリックカウント減算
        int random = UnityEngine.Random.Range(0, EnemyParty.Count); // ０から配列の数の間の何か
        if (clickCount >= 0) // クリックカウントが０以上の時、以下実行
        {
            // Redraws while the entry is above 3, which only taken entries set to 50 are; while
            // clickCount is 0 or more, one untaken entry remains.
            while (EnemyParty[random] > 3)
            {
                random = UnityEngine.Random.Range(0, EnemyParty.Count);
            }
        }

        // With five members the first five calls return values; the sixth drops clickCount to -1,
        // resets it to 0 and returns -1.
        if (clickCount < 0) // 要素数が０なら、０とかマイナス行かないようにコントロールする
        {
            clickCount = 0;
            Debug.Log("No More Enemies");
            return -1;
        }

        // 配列の中に入ったひとまとめの数の中から、０から要素数の中の数字をランダムで出す。
        int numHolder = EnemyParty[random];  // グー・パー・チョキのどれかを入れる受け皿に要素をランダムで出した時の値を入れる

        // Marks the entry as taken without removing it, so indexes keep matching the spawn slots.
        EnemyParty[random] = 50;

        if (temp_BossBattleCheck == 0)
        {
            // 赤くする
            Renderer rend = pos[random].transform.GetChild(0).GetComponent<Renderer>();
            // Red at quarter alpha; reading material gives this renderer its own material
            // instance.
            rend.material.color = new Color(1f, 0f, 0f, 0.25f);
        }
        else
        {
            Renderer rend = bossPos[random].transform.GetChild(0).GetComponent<Renderer>();
            rend.material.color = new Color(1f, 0f, 0f, 0.25f);
        }


        // 0, 1 or 2 for the taken member.
        return numHolder; // グー・パー・チョキのどれか
    }
}
