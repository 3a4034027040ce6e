/*
 * Fits GUITexture elements laid out for a 1280×800 page to the real screen. Each texture's pixel
 * inset becomes its texture size scaled by the ratio of screen to page. Textures tagged
 * "FullScreen" and those in FullScreenTex are moved to the origin and cover the whole screen.
 * GUIText font sizes follow the screen width.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIFixerNew : MonoBehaviour {
	
	public GUITexture [] MyGUITextures;
	public GUIText [] Texts;
	public GUITexture [] FullScreenTex;
	
	float GUIPageWidth;
	float GUIPageHeight;

	public GameObject GUIObj;
	
	public List<Component> GUIObjs;
	
	int screenWidth;
	float GUITextureHeight;
	float GUITextureWidth;
	
	
	void Start ()
	{	
		GUIPageWidth = 1280.0f;
		GUIPageHeight = 800.0f;
		screenWidth = Screen.width;
		if(GUIObj != null)
		{
			// When GUIObj is set, this list is rebuilt from its GUITexture children. Otherwise the
			// value assigned in the Inspector stays.
			GUIObjs = new List<Component> ( GUIObj.GetComponentsInChildren(typeof(GUITexture)) );
		}
		
		// A zero delay still defers GUIFixing until after Start returns.
		Invoke ("GUIFixing",0.00f);
	}
	
	void GUIFixing()
	{
		for(int i=0;i<GUIObjs.Count;i++)
		{
			if(GUIObjs[i].gameObject.tag != "FullScreen")
			{
				GuiTextureSizer(GUIObjs[i].gameObject.GetComponent<GUITexture>());
			}
			if(GUIObjs[i].gameObject.tag == "FullScreen")
			{
				GUIObjs[i].GetComponent<GUITexture>().transform.position = new Vector3(0.0f,0.0f,GUIObjs[i].GetComponent<GUITexture>().transform.position.z);
				GUIObjs[i].GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width,Screen.height);
			}
			
		}
		
		
		for(int j=0;j<MyGUITextures.Length;j++)
		{
			GuiTextureSizer(MyGUITextures[j]);		
		}
		
		for(int k=0;k<Texts.Length;k++)
		{
			// This uses integer division. A 1280-pixel-wide screen gives 1280 / 55 = 23.
			Texts[k].fontSize = screenWidth/55;
		}
		for(int z=0;z<FullScreenTex.Length;z++)
		{
			FullScreenTex[z].transform.position = new Vector3(0.0f,0.0f,FullScreenTex[z].transform.position.z);
			FullScreenTex[z].GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width,Screen.height);
		}
		
	}
	
	
	void GuiTextureSizer(GUITexture guiTexture)
	{
			// For example, a 256-pixel-wide texture on a 1920-pixel screen gets 1920 × (256 /
			// 1280) = 384 pixels.
			guiTexture.pixelInset = new Rect (0,0,Screen.width * (guiTexture.texture.width/GUIPageWidth), Screen.height * (guiTexture.texture.height/GUIPageHeight));
	}	
	
}
