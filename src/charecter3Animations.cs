/*
 * Controls a character that idles, walks toward "dest3" on levels 5, 7 and 10, and starts running
 * when hurt or alerted. Being hurt or dying sends isAlert to the objects found as "charecter1" and
 * "charecter3", depending on the level or on their classes' isAlive flags. Each run starts with
 * the clip and the movement speed at 0, and Activeruns releases both a second later, setting
 * movementSpeed to 1.8. Its CamReset also clears FPSInputController.controlAnimSpeed, which
 * dieChar here does not set.
 */
using UnityEngine;
using System.Collections;

public class charecter3Animations : MonoBehaviour {
	GameObject levelScriptComponent;
	GameObject charecter2Component;
	GameObject charecter4Component;

	public static bool canRun,canShoot,isAlive,isDied;
	public static int num;
	public Camera cam;
	public Transform tweenPos;
	public static bool canMove = false;
	
	public float movementSpeed = 2.5f;
	public float rotationSpeed = 45;
	GameObject destination;
	string currentAnim;

	// Use this for initialization
	void Start () {
	// These two fields hold the objects named "charecter1" and "charecter3", the targets of
	// isAlert messages.
	charecter2Component=GameObject.Find("charecter1");
charecter4Component=GameObject.Find("charecter3");
		canShoot=false;
		// Idle clips are tried first after 5 s and then every 2.5 s, and first after 12 s and then
		// every 6 s, only while the character is alive and neither walking nor running.
		InvokeRepeating("idle_1",5f,2.5f);
		InvokeRepeating("idle_2",12f,6f);
		levelScriptComponent=GameObject.Find("LevelScript");
		isAlive=true;
		// The character walks from Start only on levels 5, 7 and 10; on other levels it waits in
		// idle until hurt or alerted.
		if(LevelSelection.clickedLevel==5 || LevelSelection.clickedLevel==7 || LevelSelection.clickedLevel==10)
			canMove=true;
		else
			canMove=false;

		
			canRun=false;
		destination = GameObject.Find("dest3");
		cam.gameObject.SetActive(false);
		
	}
	public void dieChar()
	{
		if(charecter2Animations.isAlive)
		{
			charecter2Component.SendMessage("isAlert");
		}
		if(charecter4Animations.isAlive)
		{
			charecter4Component.SendMessage("isAlert");
		}
		Time.timeScale=0.5f;
		isAlive=false;
		canRun=false;
		canMove=false;
		cam.gameObject.SetActive(true);
		// Unlike charecter1Animations, only the camera position is tweened here; its rotation is
		// left as it is.
		iTween.MoveTo(cam.gameObject,iTween.Hash("x",tweenPos.transform.position.x,"y",tweenPos.transform.position.y,"z",tweenPos.transform.position.z,"time",2,"delay",0));
		animation.CrossFade("die");
		currentAnim="die";
		cam.depth=1;
		levelScript.currentTarget++;
		levelScriptComponent.SendMessage("WaitForLevelComplete");
		
		StartCoroutine("CamReset");
		
	}
	public void shoot()
	{
		// Only the clip changes; no damage is sent from this method.
		animation.CrossFade("Shoot");
		currentAnim="Shoot";
	}
	public void isAlert()
	{
	GameObject.Find("PlayBgSound").SendMessage("SwitchSound");
		// The sound switch happens on every alert, but the run starts only on levels 2, 3, 6 and
		// 9, and only while the character is alive.
		if(LevelSelection.clickedLevel==2 || LevelSelection.clickedLevel==3 || LevelSelection.clickedLevel==6|| LevelSelection.clickedLevel==9)
		{
			if(isAlive)
			{
				canRun = true;
				movementSpeed=0;
				animation.CrossFade("Run");
				currentAnim="Run";
				
				// The run clip starts frozen with zero movement; Activeruns, scheduled one second
				// later, releases both.
				animation[currentAnim].speed=0.0f;
				
				Debug.Log(""+movementSpeed);
				movementSpeed=0;
				
				Invoke("Activeruns",1f);
			}
		}
	}
	void Activeruns(){
	animation[currentAnim].speed = 1.0f;
		Debug.Log(""+movementSpeed);
		// In Update, running speed is movementSpeed × 1.8, so 1.8 × 1.8 = 3.24 units per second.
		movementSpeed=1.8f;
	}
	public void hurtChar()
	{
		if(isAlive)
		{
		cam.gameObject.SetActive(true);
		animation.CrossFade("_hurt");
		currentAnim="_hurt";
			canMove=false;
			canRun=false;
			charecter2Component.SendMessage("isAlert");
		// The object found as "charecter3" is alerted only on levels 3 and 6; the "charecter1"
		// object is alerted on every level.
		if(LevelSelection.clickedLevel==3 || LevelSelection.clickedLevel==6)
			{

				charecter4Component.SendMessage("isAlert");
		}
			cam.depth=1;
			StartCoroutine("CamReset");
			StartCoroutine("waitForAnimationChange");
		}
	}
	public void idle_1()
	{
		
		if(!canMove && !canRun && isAlive)
		{
			animation.CrossFade("Idle");
			currentAnim="Idle";
		}
	}
	public void idle_2()
	{
		if(!canMove && !canRun && isAlive)
		{
			animation.CrossFade("Idle2");
			currentAnim="Idle2";
		}
	}
	IEnumerator waitForAnimationChange()
	{
		yield return new WaitForSeconds(0.5f);
		if(isAlive)
		{
			canRun=true;
			animation.CrossFade("Run");
			currentAnim="Run";
			// The clip is left frozen, so Update sees a speed under 0.1, zeroes movementSpeed and
			// schedules Activeruns; the run starts about a second later.
			animation[currentAnim].speed=0.0f;

		}
		
	}
	void OnTriggerEnter(Collider col)
	{	Debug.Log("collider object"+col.gameObject.name);
		if(col.gameObject.tag=="obj")
		{
			animation.CrossFade("jump");
			currentAnim="jump";
			
			StartCoroutine("waitForJumpAnimation");
		}
	}
	IEnumerator waitForJumpAnimation()
	{
		yield return new WaitForSeconds(animation.clip.length);
		if(canMove && isAlive){
			animation.CrossFade("walk");
			currentAnim="walk";
		}
		else if(canRun && isAlive){
			animation.CrossFade("Run");
			currentAnim="Run";
		}
	}
	IEnumerator CamReset()
	{
		yield return new WaitForSeconds(2);
		Time.timeScale=1f;
		cam.gameObject.SetActive(false);
		FPSInputController.controlAnimSpeed=false;
		cam.depth=-1f;
		
	}
	// Update is called once per frame
	void Update () {
		if(FPSInputController.controlAnimSpeed)
		{
			Debug.Log("Slowing     asdfasdfsfd                    animation");
			if(currentAnim != "die")
			{
			movementSpeed=0;
			animation[currentAnim].speed = 0.0f;
			}
					
		}
		else if(animation[currentAnim] && animation[currentAnim].speed < 0.1f){
			Debug.Log("Fasting adsfasdfsadf             animation");
			movementSpeed=0;
			Invoke("Activeruns",1f);
		}
			 if(canMove && isAlive)
			{
			transform.LookAt (destination.transform);
			transform.position += transform.forward * movementSpeed * Time.deltaTime*0.5f;	
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(destination.transform.position - transform.position), rotationSpeed*Time.deltaTime);
		}
			else if(canRun && isAlive)
			{
			transform.LookAt (destination.transform);
			transform.position += transform.forward * movementSpeed * Time.deltaTime*1.8f;	

			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(destination.transform.position - transform.position), rotationSpeed*Time.deltaTime);
		}
		
	}
}
