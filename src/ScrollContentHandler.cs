/*
 * Each time the object is enabled, scrolls a level list so that a button chosen from the unlocked
 * level count of the selected world sits at a fixed offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollContentHandler : MonoBehaviour 
{

    public static ScrollContentHandler _instance;
    public ScrollRect _scrRect;
    public RectTransform _contentRect;
    public GameObject[] mg_Levelobj;

    int unlockedLvls;

    void Awake(){
        _instance = this;
    }
    void OnEnable()
    {
        Set_ScrollOnPosition();
    }

    public void Set_ScrollOnPosition()
    {
        // Example: 5 unlocked gives index 4 and targets mg_Levelobj[3]. Values of 0, 1 or 2 all
        // clamp to index 1 and target element 0.
        int index = PlayerPrefs.GetInt(StaticVariables._sLevelsUnlockedInWorld+StaticVariables._iSelectedWorld)-1;
        if (index<1)
            index = 1;

        // Forces a layout pass so the world positions read below are current.
        Canvas.ForceUpdateCanvases();
        // Shifts the content by the gap between its position and the target's, both in the scroll
        // rect's local space, plus 400 units to the right.
        _contentRect.anchoredPosition =
            (Vector2)_scrRect.transform.InverseTransformPoint(_contentRect.position)
            - (Vector2)_scrRect.transform.InverseTransformPoint(mg_Levelobj[index-1].transform.position) + new Vector2(400,0);

    }
}
