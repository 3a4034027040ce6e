// Stand-in for the TouchControlsKit Joystick component: src only holds a reference to it (ThidPersonExampleController._joyStick).
using UnityEngine;

namespace TouchControlsKit
{
    public class Joystick : MonoBehaviour { }
}
