// Stand-in for the swipe plug-in behind LevelSelection's level swipe; not the plug-in's code.
// A one-finger horizontal swipe steps currentValue, a 0-based item index, by one: right to left
// goes to the next item, left to right to the previous, kept within 0..maxValue. Each time the
// control is enabled it starts again at startValue (LevelSelection parks currentValue at -10
// while its panel is closed).
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
    public int currentValue;
    int startValue = 0;
    public int maxValue = 29;
    // Shortest drag, in pixels, that counts as a swipe.
    float minSwipeDistance = 50f;

    Vector2 startPosition;
    bool isSwiping;

    void OnEnable()
    {
        currentValue = startValue;
        isSwiping = false;
    }

    void Update()
    {
        if (Input.touchCount != 1)
        {
            return;
        }
        Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began)
        {
            startPosition = touch.position;
            isSwiping = true;
        }
        else if (touch.phase == TouchPhase.Ended && isSwiping)
        {
            isSwiping = false;
            float dx = touch.position.x - startPosition.x;
            if (Mathf.Abs(dx) < minSwipeDistance)
            {
                return;
            }
            currentValue = Mathf.Clamp(currentValue + (dx < 0 ? 1 : -1), 0, maxValue);
        }
    }
}
