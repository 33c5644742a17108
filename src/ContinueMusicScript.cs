/*
 * Finds the GameMusic-tagged object at start and keeps its AudioSource; that object must already
 * exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContinueMusicScript : MonoBehaviour
{

    public GameObject musicObject;
    private AudioSource audioSource;

    void Start()
    {
       musicObject = GameObject.FindWithTag("GameMusic");
        audioSource = musicObject.GetComponent<AudioSource>();
        
    }
}
