// Stand-in for UnityEngine.Canvas: an enable switch only, nothing is drawn. Not the Unity engine.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }
}
