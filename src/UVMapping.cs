/*
 * Scrolls the main texture of this object's renderer material vertically, adding deltaTime times
 * speedOfMapping to the Y offset every frame while keeping the starting X offset.
 */
using UnityEngine;

public class UVMapping : MonoBehaviour 
{
	

	public bool isXMapping;
	public float speedOfMapping;

	private float offstVal;
	private Vector2 _newOffset;
	private Material _mat;
	void Start()
	{
		_mat =  transform.GetComponent<Renderer> ().material;
		_newOffset = _mat.GetTextureOffset("_MainTex");

	}
		void Update ()
		{

			offstVal += Time.deltaTime * speedOfMapping;
			_newOffset.y = offstVal;
			_mat.SetTextureOffset("_MainTex",_newOffset);

		}
}
