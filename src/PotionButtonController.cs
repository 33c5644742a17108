/*
 * Shows the "Potion" count from PlayerPrefs. UsePotion spends one potion for 150 HP, capped at
 * 500, and writes both prefs and both labels. JudgmentMarker calls UpdatePotionCount after it
 * awards a potion.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PotionButtonController : MonoBehaviour
{
    [SerializeField] private Text potionCount;
    [SerializeField] private Text playerHP;

    private void Awake()
    {
        potionCount.text = PlayerPrefs.GetInt("Potion").ToString();
    }

    public void UsePotion()
    {
        int temp_Value = PlayerPrefs.GetInt("Potion");
        int temp_HP = PlayerPrefs.GetInt("PlayerHP");

        // At exactly 500 no potion is spent. At 400 the result of 550 is capped to 500 and still
        // costs a potion.
        if (temp_HP == 500)
        {
            return;
        }
        else
        {
            if(PlayerPrefs.GetInt("Potion") > 0)
            {
                temp_Value--;
                temp_HP += 150;
                PlayerPrefs.SetInt("Potion", temp_Value);

                potionCount.text = PlayerPrefs.GetInt("Potion").ToString();


                if (temp_HP > 500)
                {
                    temp_HP = 500;
                }

                PlayerPrefs.SetInt("PlayerHP", temp_HP);

                playerHP.text = PlayerPrefs.GetInt("PlayerHP").ToString();
            }
            else
            {
                return;
            }

        }
    }


    
    public void UpdatePotionCount()
    {
        potionCount.text = PlayerPrefs.GetInt("Potion").ToString();
    }
}
