// Stand-in for UnityEngine.RectTransform: anchoredPosition is taken as the local position (anchors and
// pivot offsets are not resolved). No layout. Not the Unity engine.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
