/*
 * When it starts, picks one of three characters at random and sets a bool on that character's
 * animator, so only one of the three animations is switched on.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;                 //  汎用コレクションを扱う時に使う
using UnityEngine.SceneManagement; 

public class WinScene : MonoBehaviour
{

    [SerializeField]
    private Animator Aiku_Animator;
    [SerializeField]
    private Animator wizard_Animator;
    [SerializeField]
    private Animator Archer_Animator;

    void Start()
    {
        // The int overload excludes the upper bound, so sanka is 0, 1 or 2, and exactly one branch
        // below runs.
        int sanka = Random.Range(0, 3);

        Debug.Log(sanka);

        if (sanka == 0)
        {
        Aiku_Animator.SetBool("aiku",true);
        }
        
        if (sanka == 1)
        {
        wizard_Animator.SetBool("wizard",true);
        }

        if (sanka == 2)
        {
        Archer_Animator.SetBool("Archer", true);
        }
    }

    void Update()
    {

    }
}
