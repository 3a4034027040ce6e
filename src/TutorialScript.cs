/*
 * Runs a timed tutorial: Start registers the instance, hides tuto2 to tuto4, and three seconds
 * later After swaps tuto1 for tuto2.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

    public static TutorialScript _instance;

	public GameObject tuto1;

	public GameObject tuto2;

	public GameObject tuto3;

	public GameObject tuto4;
	// Use this for initialization
	void Start () 
	{
        _instance = this;

		tuto2.SetActive (false);

		tuto3.SetActive (false);

		tuto4.SetActive (false);

		this.Invoke ("After", 3f);
	}
	

	
	void After()
	{
		tuto1.SetActive (false);

		tuto2.SetActive (true);
	}
	

}
