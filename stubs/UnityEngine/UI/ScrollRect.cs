// Stand-in for UnityEngine.UI.ScrollRect: keeps its content; no dragging or inertia.
// Not the Unity engine.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
    }
}
