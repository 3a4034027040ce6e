using UnityEngine;
using UnityEngine.UI;

public class TextSizer : MonoBehaviour 
{


	public GUIText[] Texts;
	private int screenWidth;
	public int Value;

	void Awake ()
	{
		// Font size is screen width divided by Value; at 1080 pixels wide with the default 50 this
		// gives 21 (integer division).
		screenWidth = Screen.width;
		// Zero is treated as unset and becomes 50, which also avoids dividing by zero in Start.
		if(Value == 0)
		{
			Value =50;
		}
	}

	// Use this for initialization
	void Start () {

		for (int i = 0; i < Texts.Length; i++) 
		{
			Texts[i].fontSize = screenWidth / Value ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
