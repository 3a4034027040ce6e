using UnityEngine;

public class BackGround : MonoBehaviour {

	public Vector3 LeftCorner;
	public Vector3 RightCorner;
	public Vector3 Height;
	public float ResWidth; // Our Resqution Width.
	public float ResHeight; // Our Resqution Height.
	// Use this for initialization
	void Start () {
		// World corners of the view at the near clip plane: bottom-left, bottom-right and
		// top-right.
		LeftCorner = Camera.main.ViewportToWorldPoint (new Vector3 (0,0,Camera.main.nearClipPlane));
		RightCorner = Camera.main.ViewportToWorldPoint (new Vector3 (1,0, Camera.main.nearClipPlane));
		Height = Camera.main.ViewportToWorldPoint (new Vector3 (1,1, Camera.main.nearClipPlane));
		ResWidth = (RightCorner - LeftCorner).magnitude;
		ResHeight = (Height - RightCorner).magnitude;
		Resize ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Resize()
	{
		
		// Scale is the view size divided by (12.5, 8). A view 25 wide and 16 high gives (2, 2).
		this.transform.localScale = new Vector2 (ResWidth/12.5f, ResHeight/8f);
	}
}
