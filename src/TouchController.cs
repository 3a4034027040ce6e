using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// For mobile
public class TouchController : MonoBehaviour
{
    private Canvas uiCanvas;
    private GameObject uiCanvasObject;

	void Start () 
	{
        uiCanvasObject = GameObject.FindGameObjectWithTag("UICanvas");

        uiCanvas = uiCanvasObject.GetComponent<Canvas>();
	}
	void Update () 
	{

        if (Input.touchCount > 0)
        {  // If there is ATLEAST one finger then the game knows that it is a touch
            if (Input.GetTouch(0).phase == TouchPhase.Began) // Check the phase
            {    // if the touch phase is the begin touch:
                // Only the first touch is checked, and only on the frame it begins.
                if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    // If there is a UI element specified by the users fingerId it will be found
                    Debug.Log("Touched the UI");
                }
            }
        }
        // Old input system check if clicked on UI
        if (Input.GetMouseButtonDown(0))
        {  // 0 is the left mouse button.
            if (EventSystem.current.IsPointerOverGameObject())
            {
                Debug.Log("Clicked on the UI");
            }
        }
	}


    // returns true if there is an object over the pointer specified and a fingerId has been specified
    public static int fingerId = 0;
    /// <summary>
    /// True only when the finger is over UI and the EventSystem also has a selected object.
    /// </summary>
    private bool IsPointerOverGameObject(int fingerId)
    {
        EventSystem eventSystem = EventSystem.current; // Selects the Current event sytem for use.
        return eventSystem.IsPointerOverGameObject(fingerId)
        && eventSystem.currentSelectedGameObject != null;
    }

   
}
