// Plain stand-in for the Unity engine (not the engine itself): the components the game uses, with no
// rendering, mixing or particles; the scene sets their plain fields.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;

        public override string ToString() { return "offset " + mainTextureOffset; }
    }

    public class Renderer : Component
    {
        Material shared;
        internal bool visible;

        public Material material
        {
            get { return shared ??= new Material(); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public class ParticleSystem : Component
    {
        public MainModule main;

        public struct MainModule
        {
            public float duration;

            public override string ToString() { return "duration " + duration; }
        }
    }

    // A box of this size around the object's position; every collider here is a trigger.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        public Vector2 velocity;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
        public Action onValueChanged;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string activeScene;
        internal static string pending;

        public static void LoadScene(string name)
        {
            pending = name;
        }
    }
}
