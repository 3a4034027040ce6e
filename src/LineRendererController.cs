/*
 * Draws a bowstring as two LineRenderers that run from upper and lower anchors to one shared
 * middle point. It sets that point's local z from a swipe value, or resets it when the arrow is
 * hidden.
 */
using UnityEngine;

public class LineRendererController : MonoBehaviour {

    public LineRenderer _UpperString;
    public LineRenderer _LowerString;
    public GameObject _LineRendererRefObj;
    public GameObject _LineRendererUpperStartPoint;
    public GameObject _LineRendererLowerStartPoint;
    public GameObject _ArrowRefObject;

    public bool isDrawLine;
    public bool isLineVisible;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Enables both renderers only on the first call after hiding, then copies the anchors' current
    /// world positions, so it must be called again whenever any of the three points moves.
    /// </summary>
    void drawStringLine()
    {
        if (!isLineVisible)
        {
            isLineVisible = true;
            _UpperString.enabled = true;
            _LowerString.enabled = true;
        }

        Vector3 UpperPointA = _LineRendererUpperStartPoint.transform.position;
        Vector3 LowerPointA = _LineRendererLowerStartPoint.transform.position;

        Vector3 Middlepoint = _LineRendererRefObj.transform.position;
                              
        _UpperString.SetPosition(0, UpperPointA);
        _UpperString.SetPosition(1, Middlepoint);

        _LowerString.SetPosition(0, LowerPointA);
        _LowerString.SetPosition(1, Middlepoint);      

    }

    void DeleteLine()
    {
        isLineVisible = false;
        _UpperString.enabled = false;
        _LowerString.enabled = false;

    }

    public void setArrowObjectVisibility(bool isVisible)
    {
        _ArrowRefObject.SetActive(isVisible);

        // Only hiding the arrow resets the middle point, to local z 0.028, with x and y kept.
        if(isVisible == false)
        {
            _LineRendererRefObj.transform.localPosition = new Vector3(_LineRendererRefObj.transform.localPosition.x, _LineRendererRefObj.transform.localPosition.y, 0.028f);
        }
    }

    /// <summary>
    /// zDistance sets local z outright rather than adding to it.
    /// </summary>
    public void SetPositionBasedOnSwipeValue(float zDistance)
    {
        _LineRendererRefObj.transform.localPosition = new Vector3(_LineRendererRefObj.transform.localPosition.x, _LineRendererRefObj.transform.localPosition.y, zDistance);
    }
}
