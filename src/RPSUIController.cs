using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RPSUIController : MonoBehaviour
{
    public TMP_Text timer;

    // Start is called before the first frame update
    void Start()
    {
        // Hides this whole UI on its first frame; something else must reactivate it.
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowTimer()
    {
        timer.gameObject.SetActive(true);
    }
}
