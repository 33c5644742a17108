// Stand-in for Unity: box colliders and the 2D point cast.
using System.Linq;

namespace UnityEngine
{
    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public struct RaycastHit2D
    {
    }

    public static class Physics2D
    {
        // With a zero direction: one hit per active box that holds the point.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            return Host.Live()
                .SelectMany(go => go.components.OfType<BoxCollider2D>())
                .Where(box => Holds(box, origin))
                .Select(box => new RaycastHit2D())
                .ToArray();
        }

        static bool Holds(BoxCollider2D box, Vector2 point)
        {
            Vector3 centre = box.transform.position;
            return System.Math.Abs(point.x - centre.x) <= box.size.x / 2 && System.Math.Abs(point.y - centre.y) <= box.size.y / 2;
        }
    }
}
