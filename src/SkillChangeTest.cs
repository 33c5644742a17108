/*
 * Three button handlers each switch a shown sprite, a background colour and a TextMeshPro label to
 * a wizard, archer or sword preset. Start and Update are empty.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SkillChangeTest : MonoBehaviour
{
    [SerializeField] private Image test;
    [SerializeField] private Image bored;
    [SerializeField] private TextMeshProUGUI huh;
    [SerializeField] private Sprite wizard;
    [SerializeField] private Sprite archer;
    [SerializeField] private Sprite sworder;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ToWizard() 
    {
        test.sprite = wizard;
        // Colour components are RGBA in the 0..1 range; this one is mostly blue and fully opaque.
        bored.color = new Color(0.0f, 0.4f, 1.0f, 1.0f);
        huh.text = ("闇への誘い");
    }
    public void ToArcher()
    {
        test.sprite = archer;
        // A dark green, fully opaque.
        bored.color = new Color(0.1f, 0.5f, 0.0f, 1.0f);
        huh.text = ("神罰の矢");
    }
    public void ToSworder() 
    {
        test.sprite = sworder;
        // A deep red, fully opaque.
        bored.color = new Color(0.8f, 0.0f, 0.2f, 1.0f);
        huh.text = ("不屈の闘志");
    }
}
