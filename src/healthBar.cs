/*
 * Applies damage to the health value held in levelScript and swaps the health button's texture as
 * health falls. Each hit also flashes a full-screen blood overlay, and the LevelScript object is
 * messaged once health reaches zero.
 */
using UnityEngine;
using System.Collections;

public class healthBar : MonoBehaviour {
	public GUITexture btn;
	public Texture2D btn1;
	public Texture2D btn2;
	public Texture2D btn3;
	public Texture2D btn4;
	GameObject levelScriptComponent;
	public GUITexture blood;
	int health;
	// Use this for initialization
	void Start () {
		// The blood overlay covers the whole screen and starts hidden; showBlood turns it on.
		blood.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		blood.enabled = false;
		levelScriptComponent = GameObject.Find("LevelScript");	
		btn.pixelInset = new Rect(0 , 0 , Screen.width * 0.12f , Screen.height * 0.05f);
		health = 100;
	}
	
	public void CheckForHelath(int decrement)
	{
		// Damage is skipped while the player hides or once health is already at zero, and a
		// decrement can take health below zero.
		if (levelScript.playerHealth > 0 && !levelScript.isHiding) {
			showBlood();
			levelScript.playerHealth-=decrement;
			// These checks are not exclusive, so the last one that passes sets the texture: at 35
			// health the first three match and the texture ends as btn3.
			if(levelScript.playerHealth <= 80)
			{
				btn.texture = btn1 as Texture;
			}
			if(levelScript.playerHealth <= 60)
			{
				btn.texture = btn2 as Texture;
			}
			if(levelScript.playerHealth <= 40)
			{
				btn.texture = btn3 as Texture;
			}
			if(levelScript.playerHealth <= 20)
			{
				btn.texture = btn4 as Texture;
			}
			if(levelScript.playerHealth <= 0)
			{
				levelScriptComponent.SendMessage("LevelFailedBeforePopup");
			}
		}
		
	}
	
	void showBlood()
	{
		blood.enabled = true;
	iTween.FadeTo(blood.gameObject,iTween.Hash("alpha",0.3,
		                                            "time",1,
		                                            "delay",2,
		                                            "easetype","easeincubic"));
	StartCoroutine("FadeZero");
	}
	
	IEnumerator FadeZero()
	{		
		// Waits two seconds and then queues a fade back to zero alpha; with that tween's own
		// two-second delay, the fade starts about four seconds after the hit.
		yield return new WaitForSeconds(2);
		iTween.FadeTo(blood.gameObject,iTween.Hash("alpha",0,
		                                           "time",1, "delay",2,
		                                           "easetype","easeincubic"));
	}
}
