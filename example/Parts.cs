// The scene parts that Unity's editor would give: buttons and timelines.
using System;
using System.Collections;
using UnityEngine;

// A UI button: a named object with the calls its onClick makes.
public class Button : MonoBehaviour
{
    public Action onClick;
}

// Stands for Unity's Timeline and for effects that play once: when shown, waits its length, makes its calls, then hides itself.
public class Timeline : MonoBehaviour
{
    public float length;
    public Action calls;

    void OnEnable()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        yield return new WaitForSeconds(length);
        calls?.Invoke();
        gameObject.SetActive(false);
    }
}
