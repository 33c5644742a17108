// Stand-in for Unity: the UI graphics, texts, images and sliders.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        internal readonly List<Vector3> positions = new List<Vector3>();
        internal readonly List<int> triangles = new List<int>();

        public void Clear()
        {
            positions.Clear();
            triangles.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            // Only the position is kept in this stub, while Unity's VertexHelper also stores each
            // vertex's colour and UV.
            positions.Add(position);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            triangles.AddRange(new[] { idx0, idx1, idx2 });
        }
    }

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        // The RectTransform's size around its position.
        public Rect GetPixelAdjustedRect()
        {
            // The rectangle is centred on the position whatever the pivot, and it is not snapped
            // to pixels as in Unity.
            Vector3 p = transform.position;
            Vector2 s = rectTransform.sizeDelta;
            return new Rect(p.x - s.x / 2, p.y - s.y / 2, s.x, s.y);
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            vh.Clear();
            vh.AddVert(new Vector3(r.x, r.y), color, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.x, r.y + r.height), color, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.x + r.width, r.y + r.height), color, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.x + r.width, r.y), color, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        // The mesh's corners, as the screen draws them.
        internal List<Vector3> Mesh()
        {
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            return vh.positions;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        public void SetNativeSize()
        {
            if (sprite != null)
            {
                rectTransform.sizeDelta = sprite.size;
            }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        float current;
        float max = 1f;

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        // Clamped to 0..maxValue.
        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, 0f, max); }
        }
    }
}
