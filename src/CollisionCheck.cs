/*
 * When it starts, counts the 2D colliders at the object's position and logs a colour name for one
 * to four hits. Any other count logs nothing.
 */
using UnityEngine;

public class CollisionCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A zero direction makes the cast test only the start point, so the count is the number of
        // colliders found at the object's position.
        int hitCount = Physics2D.RaycastAll(transform.position, Vector2.zero).Length;
        switch (hitCount)
        {
            case 1:
                {
                    Debug.Log("Green");
                    break;
                }
            case 2:
                {
                    Debug.Log("Yellow");
                    break;
                }
            case 3:
                {
                    Debug.Log("Red");
                    break;
                }
            case 4:
                {
                    Debug.Log("Blue");
                    break;
                }
            default:
                return;
        }
    }
}
