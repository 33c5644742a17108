/*
 * Cycles through a sprite list with wrap-around in both directions, resizing the image to each
 * sprite's native size, and separately shows name, job and description text for the current index.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LoopTest : MonoBehaviour
{
    public List<Sprite> sprites = new List<Sprite>();

    public Image image;

    public List<string> charNameList = new List<string>();

    public List<string> charJobList = new List<string>();

    public List<string> charDescList = new List<string>();

    public TextMeshProUGUI charName;
    public TextMeshProUGUI charJob;
    public TextMeshProUGUI charDesc;

    private int imgNumber = 0;

    public void ChangeSpriteRight()
    {
        imgNumber++;
        if (imgNumber >= sprites.Count)
        {
            imgNumber = 0;
        }
        image.sprite = sprites[imgNumber];
        image.SetNativeSize();
    }

    /// <summary>
    /// Uses the index from the last left or right step, so each text list needs at least as many
    /// entries as there are sprites.
    /// </summary>
    public void ChangeCharInfo()
    {
        charName.text = charNameList[imgNumber];
        charJob.text = charJobList[imgNumber];
        charDesc.text = charDescList[imgNumber];
    }

    public void ChangeSpriteLeft()
    {
        imgNumber--;
        if (imgNumber < 0)
        {
            // Stepping left from index 0 wraps to the last sprite, for example index 3 with four
            // sprites.
            imgNumber = sprites.Count - 1;
        }
        image.sprite = sprites[imgNumber];
        image.SetNativeSize();
    }
}
