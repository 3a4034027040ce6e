// Stand-in for UnityEngine Shader, Material, Texture, Sprite, Renderer, MeshRenderer, SpriteRenderer,
// LineRenderer and Light: nothing is drawn, values kept. Not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader in this stub, unlike Unity, where Shader.Find returns null
        /// for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        internal Renderer owner;
        /// <summary>
        /// The shader argument is ignored and the material keeps no shader, unlike Unity, where the
        /// material uses the given shader.
        /// </summary>
        public Material(Shader shader) { }
        internal Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { colors[name] = value; }
        Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public sealed class Sprite : Object { }

    public class Renderer : Component
    {
        // material gives each renderer its own copy of the shared material on first use, as Unity does;
        // a copy owned by another renderer (as after Instantiate) is copied again.
        Material shared, instance;
        public bool enabled { get; set; } = true;
        public Material material
        {
            get
            {
                if (instance == null || instance.owner != this)
                {
                    Material src = instance ?? shared;
                    instance = src != null ? new Material(src) : new Material(Shader.Find("Standard"));
                    instance.name = (src != null ? src.name.Replace(" (Instance)", "") : "Default-Material") + " (Instance)";
                    instance.owner = this;
                }
                return instance;
            }
            set { shared = value; instance = value; if (value != null && value.owner == null) value.owner = this; }
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f) };
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= points.Count) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            points[index] = position;
        }
    }

    public sealed class Light : Behaviour { }
}
