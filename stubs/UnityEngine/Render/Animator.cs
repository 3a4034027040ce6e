// Stand-in for UnityEngine.Animator: keeps parameter values; there is no controller, state machine or
// posing. Stand-in addition: AddEvent lets a scene stand in for the animation events a clip carries.
// The stand-in derives from MonoBehaviour (Unity: Behaviour) so the engine's Update drives its event
// timers. Not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : MonoBehaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly List<KeyValuePair<string, KeyValuePair<string, float>>> events = new List<KeyValuePair<string, KeyValuePair<string, float>>>();
        readonly List<KeyValuePair<string, float>> pending = new List<KeyValuePair<string, float>>();

        public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was) Fire(name);
        }
        // A trigger with an event registered is consumed at once (as a transition would); others stay set.
        public void SetTrigger(string name) { bools[name] = !Fire(name); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public int GetInteger(string name) { int i; return ints.TryGetValue(name, out i) ? i : 0; }
        public void SetInteger(string name, int value) { ints[name] = value; }

        // Stand-in addition (not Unity): when trigger or bool PARAMETER is set (to true), send MESSAGE to
        // this GameObject after DELAY seconds of game time (timers run only while the Animator is enabled
        // and its GameObject active).
        public void AddEvent(string parameter, string message, float delay)
        {
            events.Add(new KeyValuePair<string, KeyValuePair<string, float>>(parameter, new KeyValuePair<string, float>(message, delay)));
        }

        bool Fire(string parameter)
        {
            bool any = false;
            foreach (var e in events)
                if (e.Key == parameter) { pending.Add(e.Value); any = true; }
            return any;
        }

        void Update()
        {
            if (pending.Count == 0) return;
            float step = Time.deltaTime;
            var due = new List<string>();
            for (int i = 0; i < pending.Count; i++)
            {
                float left = pending[i].Value - step;
                if (left <= 1e-4f) { due.Add(pending[i].Key); pending.RemoveAt(i--); }
                else pending[i] = new KeyValuePair<string, float>(pending[i].Key, left);
            }
            foreach (string m in due) gameObject.SendMessage(m, SendMessageOptions.DontRequireReceiver);
        }
    }
}
