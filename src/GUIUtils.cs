/*
 * Resizes a named GUITexture's pixel inset by Screen.width / 1280, so it keeps its aspect ratio.
 * The helpers pass intermediate ratios through shared static fields, so they must run in the order
 * FindAndFit calls them.
 */
using UnityEngine;
 
public class GUIUtils : MonoBehaviour {

	private static float zval; 
	private static float xval; 
	private static float xdashval; 
	private static float ydashval;

	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;

		
	private static void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}

	private static void xdashfun(float buttonwidth, float pageres,float minscreen)
	{
		xdashval = buttonwidth * minscreen/pageres;
	}

	private static void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval;	
	}

	private static void zfun()
	{
		zval = xval * ydashval;
	}

	public static GUITexture FindAndFit(string buttonName)
	{
		float pageWidth = 1280f;
		float pageHeight = 480f;

		GUITexture buttonTexture = GameObject.Find(buttonName).guiTexture;

		float width = buttonTexture.gameObject.guiTexture.pixelInset.width;
		float height = buttonTexture.gameObject.guiTexture.pixelInset.height;

		xfun (width, height);
		xdashfun (width, pageWidth, pageHeight);
		ydashfun (pageHeight, xdashval);
		zfun ();

		// Both sizes reduce to Screen.width * size / 1280, and the 480 cancels out. For example, a
		// 128x64 inset on a 640-wide screen becomes 64x32 at origin 0,0.
		buttonTexture.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval); 

		return buttonTexture;
	}
}
