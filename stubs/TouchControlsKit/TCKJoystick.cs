// Stand-in for the TouchControlsKit joystick plug-in: no touch input; the host sets the stick axes
// (its `stick X Y` command calls TCKJoystick.SetValue(x, y)) and the game reads Value_X / Value_Y.
using UnityEngine;

namespace TouchControlsKit
{
    public class TCKJoystick : MonoBehaviour
    {
        public static TCKJoystick myScript;

        public float Value_X { get; set; }
        public float Value_Y { get; set; }

        void Awake() { myScript = this; }
        void OnEnable() { if (myScript == null) myScript = this; }
        void OnDestroy() { if (myScript == this) myScript = null; }

        // Sets both axes on the current joystick.
        public static void SetValue(float x, float y)
        {
            myScript.Value_X = x;
            myScript.Value_Y = y;
        }
    }
}
