using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component only marks its object.
/// </summary>
public class APEWisps : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
