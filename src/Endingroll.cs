using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Endingroll : MonoBehaviour
{
    //Staffrollの座標格納
    Vector3 Staffrollposition;

    public RectTransform rectTransform;

    public float Endpos;

    // Start is called before the first frame update
    void Start()
    {
        Staffrollposition = rectTransform.anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Scrolls up 0.1 units per frame until y reaches Endpos, so the speed depends on the frame
        // rate.
        if (rectTransform.anchoredPosition.y < Endpos)
        {
            // Only y changes. x and z stay at the values cached in Start.
            Staffrollposition.y += 0.1f;
            rectTransform.anchoredPosition = Staffrollposition;
        }
    }
}
