/*
 * A UI Image whose mesh is replaced by a single four-corner quad. The top and bottom edges move
 * apart sideways by skewX, and the left and right edges move apart vertically by skewY.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkewedImage : Image
{
    [SerializeField] float skewX;
    [SerializeField] float skewY;

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        var r = GetPixelAdjustedRect();
        var v = new Vector4(r.x, r.y, r.x + r.width, r.y + r.height);
        Color32 color32 = color;
        // The base mesh is thrown away, so sliced, tiled or filled image types have no effect; the
        // UVs always cover the full 0..1 sprite area.
        vh.Clear();
        // Example: skewX = 10 moves the bottom corners 10 left and the top corners 10 right; skewY
        // moves the left corners down and the right corners up.
        vh.AddVert(new Vector3(v.x - skewX, v.y - skewY), color32, new Vector2(0f, 0f));
        vh.AddVert(new Vector3(v.x + skewX, v.w - skewY), color32, new Vector2(0f, 1f));
        vh.AddVert(new Vector3(v.z + skewX, v.w + skewY), color32, new Vector2(1f, 1f));
        vh.AddVert(new Vector3(v.z - skewX, v.y + skewY), color32, new Vector2(1f, 0f));
        vh.AddTriangle(0, 1, 2);
        vh.AddTriangle(2, 3, 0);
    }
}
