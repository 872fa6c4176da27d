// A stand-in for the Unity engine, not Unity: what is drawn holds its state, and nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    /// <summary>
    /// Unity's replaces the transform; this one stands beside it.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public bool enabled = true;
        public int fontSize = 14;
    }
}
