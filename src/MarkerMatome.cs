/*
 * Classifies where a marker stopped along x into colour bands and stores the colour name in
 * result. Update freezes the animator on input, then picks a band set from the label text: "Miss!"
 * uses LoseMarker, "Neutral" uses DrawMarker, and "Advantage!" uses WinMarker_N, the only set with
 * a blue band and an item count. Each band method overwrites the serialized limits before
 * checking, so Inspector values are replaced on first use.
 */
using TMPro;
using UnityEngine;

public class MarkerMatome : MonoBehaviour
{
    private Animator animator;

    public TMP_Text resultText;

    [SerializeField]
    private double RedPosH;
    [SerializeField]
    private double RedPosL;
    [SerializeField]
    private double BluePosH;
    [SerializeField]
    private double BluePosL;
    [SerializeField]
    private double YellowPosH;
    [SerializeField]
    private double YellowPosL;
    [SerializeField]
    private double GreenPosH;
    [SerializeField]
    private double GreenPosL;

    public string result;
    /// <summary>
    /// Incremented only when WinMarker_N lands in the blue band.
    /// </summary>
    public int item;

    private void Awake() 
    {
        animator = GetComponent<Animator>();
    }

    void Start()
    {
        // Copies the label text once; Update's switch reads this copy, not later label changes.
        result = resultText.text;
    }

    public void WinMarker_N()
    {
        // Blue lies within ±0.06, red out to ±0.5, yellow out to ±1, green out to ±2.
        BluePosH = 0.06;
        BluePosL = -0.06;
        RedPosH = 0.5;
        RedPosL = -0.5;
        YellowPosH = 1.0;
        YellowPosL = -1.0;
        GreenPosH = 2.0;
        GreenPosL = -2.0;

        // Only the world x coordinate is judged; checks run in order with inclusive limits, so x =
        // 0.06 is RED, x = 0.5 is RED and x = 1.0 is YELLOW.
        float point = this.transform.position.x;
        /* 
                // Rショット
                // 青0.06~-0.06
                // 赤0.5~-0.5
                // 黄1~-1
                // 緑2~-2
                
                //Nショット
                //赤0.4~-0.4
                //黄 1~-1
                //緑 2~-2
        */
        if (point >= BluePosH && point <= RedPosH)
        {
            //赤色
            result = "RED";
        }
        else if (point >= RedPosH && point <= YellowPosH)
        {
            //黄色
            result = "YELLOW";
        }
        else if (point >= YellowPosH && point <= GreenPosH)
        {
            //緑色
            result = "GREEN";
        }
        else if (point <= BluePosL && point >= RedPosL)
        {
            //赤色
            result = "RED";
        }
        else if (point <= RedPosL && point >= YellowPosL)
        {
            //黄色
            result = "YELLOW";
        }
        else if (point <= YellowPosL && point >= GreenPosL)
        {
            //緑色
            result = "GREEN";
        }
        else if (point <= BluePosH && point >= BluePosL)
        {
            //青色
            result = "BLUE";
            // Blue is checked last, so only points strictly inside ±0.06 reach it, for example x =
            // 0.03.
            item++;
        }
        // Beyond ±2 no band matches and result keeps its previous value.
        Debug.Log(result);
    }

    public void DrawMarker()
    {
        // Red covers -0.4 to 0.4 inclusive, yellow out to ±1 and green out to ±2; for example x =
        // -0.7 is YELLOW.
        RedPosH = 0.4;
        RedPosL = -0.4;
        YellowPosH = 1.0;
        YellowPosL = -1.0;
        GreenPosH = 2.0;
        GreenPosL = -2.0;

        float point = this.transform.position.x;
        /* 
        // Rショット
        // 青0.06~-0.06
        // 赤0.5~-0.5
        // 黄1~-1
        // 緑2~-2

        //Nショット
        //赤0.4~-0.4
        //黄 1~-1
        //緑 2~-2
        */
        if (point <= RedPosH && point >= RedPosL)
        {
            //赤色
            result = "RED";
        }
        else if (point >= RedPosH && point <= YellowPosH)
        {
            //黄色
            result = "YELLOW";
        }
        else if (point >= YellowPosH && point <= GreenPosH)
        {
            //緑色
            result = "GREEN";
        }
        else if (point <= RedPosL && point >= YellowPosL)
        {
            //黄色
            result = "YELLOW";
        }
        else if (point <= YellowPosL && point >= GreenPosL)
        {
            //緑色
            result = "GREEN";
        }
        // Logs whatever result holds, including the previous value when no band matched.
        Debug.Log(result);
    }

    public void LoseMarker()
    {
        // Same banding as DrawMarker with red narrowed to ±0.3, so x = 0.35 is YELLOW here but RED
        // there.
        RedPosH = 0.3;
        RedPosL = -0.3;
        YellowPosH = 1.0;
        YellowPosL = -1.0;
        GreenPosH = 2.0;
        GreenPosL = -2.0;

        float point = this.transform.position.x;
        /* 
        // Rショット
        // 青0.06~-0.06
        // 赤0.5~-0.5
        // 黄1~-1
        // 緑2~-2

        //Nショット
        //赤0.4~-0.4
        //黄 1~-1
        //緑 2~-2
        */
        if (point <= RedPosH && point >= RedPosL)
        {
            //赤色
            result = "RED";
        }
        else if (point >= RedPosH && point <= YellowPosH)
        {
            //黄色
            result = "YELLOW";
        }
        else if (point >= YellowPosH && point <= GreenPosH)
        {
            //緑色
            result = "GREEN";
        }
        else if (point <= RedPosL && point >= YellowPosL)
        {
            //黄色
            result = "YELLOW";
        }
        else if (point <= YellowPosL && point >= GreenPosL)
        {
            //緑色
            result = "GREEN";
        }
        Debug.Log(result);
    }

    private void Update()
    {
        // GetMouseButton is true on every frame the button is held, while Space counts only on the
        // frame it goes down.
        if (Input.GetMouseButton(0) || Input.GetKeyDown(KeyCode.Space))
        {
            animator.speed = 0;
            // Only these three exact strings choose a band set; any other text just stops the
            // animator.
            switch (result)
            {
                case "Miss!":
                    Debug.Log("Fhuc");
                    LoseMarker();
                    break;
                case "Neutral":
                    Debug.Log("Meh");
                    DrawMarker();
                    break;
                case "Advantage!":
                    Debug.Log("Heeeeeeeeeeeeeeeeeeeell ye");
                    WinMarker_N();
                    break;
            }
        }
    }
}
