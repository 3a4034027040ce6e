// Stand-in for the legacy UnityEngine GUIElement, GUIText and GUITexture: nothing is drawn, values kept.
// Not the Unity engine.
namespace UnityEngine
{
    public class GUIElement : Behaviour { }

    public sealed class GUIText : GUIElement
    {
        Material m_Material;
        public string text { get; set; } = "";
        public int fontSize { get; set; }
        public Material material { get { return m_Material ?? (m_Material = new Material(Shader.Find("GUI/Text Shader"))); } set { m_Material = value; } }
    }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }
    }
}
