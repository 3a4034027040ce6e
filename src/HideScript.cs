using UnityEngine;

/// <summary>
/// Applies the chosen HideFlags to this component when it is enabled.
/// </summary>
public class HideScript : MonoBehaviour {
    public HideFlags accessibilityLevel;
	
    void OnEnable()
    {
        hideFlags = accessibilityLevel;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
