// Stand-in for Unity: blank sprites and clips with names, renderers, sound and the Animator.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        internal readonly Vector2 size;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            size = new Vector2(width, height);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Console.WriteLine("sound: " + clip?.name);
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        internal Material ownMaterial;

        // Each renderer gets a material of its own on first use.
        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Component
    {
        public float speed = 1f;
        internal double time;
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        // The clip: the object's position as a function of the Animator's own time.
        internal Func<float, Vector3> clip;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        internal void Advance()
        {
            time += Time.deltaTime * speed;
            if (clip != null)
            {
                transform.position = clip((float)time);
            }
        }
    }
}
