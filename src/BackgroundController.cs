/*
 * Picks the scene's background sprite once from progress saved in PlayerPrefs: a nonzero
 * BossBattle value selects the fourth sprite, otherwise a BattleCount of 0, 1 or 2 selects the
 * matching sprite.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour
{
    public Sprite[] backgrounds; // 背景画像配列(ここに入る)
    public SpriteRenderer spriteRenderer;

    private int temp_BattleCount;
    private int temp_BossBattle;

    private void Awake()
    {
        // Read in Awake so both values are ready before Start assigns the sprite; a missing key
        // reads as 0.
        temp_BattleCount = PlayerPrefs.GetInt("BattleCount");
        temp_BossBattle = PlayerPrefs.GetInt("BossBattle");
    }

    void Start()
    {
        if (temp_BossBattle == 0)
        {
            switch (temp_BattleCount)
            { 
                case 0:
                    spriteRenderer.sprite = backgrounds[0];
                    break;
                case 1:
                    spriteRenderer.sprite = backgrounds[1];
                    break;
                case 2:
                    spriteRenderer.sprite = backgrounds[2];
                    break;

                // Any other count leaves the renderer's current sprite in place.
                default:
                    break;
            }
        }
        else
        {
            spriteRenderer.sprite = backgrounds[3];
        }
    }
}
