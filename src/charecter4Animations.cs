/*
 * Controls a character that idles, runs toward "dest3" after a hurt or alert, or on level 5 shoots
 * while facing "dest2", sending 10 to the health bar's CheckForHelath with each shot. Hurt and
 * death pass isAlert on to the objects found as "charecter1" and "charecter2", except on level 5
 * for a hurt and on levels 5, 7 and 10 for a death. Runs started by an alert begin frozen, and
 * Activeruns releases them one second later at movementSpeed 2. The static flags are shared by
 * every instance and checked by the other character classes before they message this one.
 */
using UnityEngine;
using System.Collections;

public class charecter4Animations : MonoBehaviour {
	GameObject levelScriptComponent;
	GameObject charecter2Component;
	GameObject charecter3Component;
	GameObject healthComponent;
	GameObject destination2;
	public static bool canRun,canShoot,isAlive,isDied,isShooting;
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
		destination2 = GameObject.Find("dest2");
		healthComponent=GameObject.Find("healthBar");
	// These hold the objects named "charecter1" and "charecter2", which are sent isAlert.
	charecter2Component=GameObject.Find("charecter1");
charecter3Component=GameObject.Find("charecter2");
		canShoot=false;
		// Idle tries begin after 5 s and 12 s and repeat every 2.5 s and 6 s; idle_1 and idle_2
		// change the clip only while the character is alive, stationary and not shooting.
		InvokeRepeating("idle_1",5f,2.5f);
		InvokeRepeating("idle_2",12f,6f);
		levelScriptComponent=GameObject.Find("LevelScript");
		isAlive=true;isShooting=false;
		
			canRun=false;
		destination = GameObject.Find("dest3");
		cam.gameObject.SetActive(false);
		
	}
	public void dieChar()
	{
		// On levels 5, 7 and 10 this death alerts no one; on other levels each other character is
		// alerted only if its class reports it alive.
		if(!(LevelSelection.clickedLevel==5 || LevelSelection.clickedLevel==7 || LevelSelection.clickedLevel==10))
		{
			if(charecter2Animations.isAlive)
				charecter2Component.SendMessage("isAlert");
			if(charecter3Animations.isAlive)
				charecter3Component.SendMessage("isAlert");
			
		}
		Time.timeScale=0.5f;
		isAlive=false;
		canRun=false;
		canMove=false;
		cam.gameObject.SetActive(true);
		iTween.MoveTo(cam.gameObject,iTween.Hash("x",tweenPos.transform.position.x,"y",tweenPos.transform.position.y,"z",tweenPos.transform.position.z,"time",2,"delay",0));
		animation.CrossFade("die");
		currentAnim="die";
		cam.depth=1;
		// Each call raises the shared target counter by one and then asks the level script to wait
		// for level completion.
		levelScript.currentTarget++;
		levelScriptComponent.SendMessage("WaitForLevelComplete");
		
		StartCoroutine("CamReset");
		
	}
	void Activeruns(){
		animation[currentAnim].speed = 1.0f;
		Debug.Log(""+movementSpeed);
		movementSpeed=2f;
	}
	public void shoot()
	{
		if(isAlive){
			isShooting=true;
			animation.CrossFade("Shoot");
			currentAnim="Shoot";
			// Every shot sends 10 whatever the level, unlike charecter2Animations.Shoot.
			healthComponent.SendMessage("CheckForHelath",10);
		}
	}
	public void isAlert()
	{	
		GameObject.Find("PlayBgSound").SendMessage("SwitchSound");
		// An alert starts a run only on levels 2, 3 and 6; the sound switch happens on any level.
		if(LevelSelection.clickedLevel==2 || LevelSelection.clickedLevel==3 || LevelSelection.clickedLevel==6)
		{
			if(isAlive)
			{
				canRun = true;
				animation.CrossFade("Run");
				currentAnim="Run";
				Debug.Log(LevelSelection.clickedLevel+"clicked level");
				// A clip speed of 0 and a movementSpeed of 0 hold the character still until
				// Activeruns, one second later, sets the clip speed to 1 and movementSpeed to 2.
				animation[currentAnim].speed=0.0f;
				
				Debug.Log(""+movementSpeed);
				movementSpeed=0;
				
				Invoke("Activeruns",1f);
			}
		}

	}
	public void hurtChar()
	{
		Debug.Log("hurting");
		if(isAlive)
		{
			cam.gameObject.SetActive(true);
		animation.CrossFade("_hurt");
		currentAnim="_hurt";
			canMove=false;
			canRun=false;
			
			// On level 5 a hurt leads to shooting instead, and the other characters are not
			// alerted.
			if(LevelSelection.clickedLevel!=5)
			{
				charecter2Component.SendMessage("isAlert");
				charecter3Component.SendMessage("isAlert");	
				
			}
			
			cam.depth=1;
			StartCoroutine("CamReset");
			StartCoroutine("waitForAnimationChange");
		}
	}
	public void idle_1()
	{
		
		if(!canMove && !canRun && isAlive && !isShooting)
		{
			animation.CrossFade("Idle");
			currentAnim="Idle";
		}
	}
	public void idle_2()
	{
		
		if(!canMove && !canRun && isAlive && !isShooting)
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
			// On level 5 the 3-second shoot repeat is restarted, with the first shot after 0.5 s;
			// CancelInvoke keeps a second hurt from stacking a second repeat. Any other level
			// switches to running.
			if(LevelSelection.clickedLevel==5)
			{Debug.Log(LevelSelection.clickedLevel+"clicked level");
				canShoot=true;
				CancelInvoke("shoot");
				InvokeRepeating("shoot",0.5f,3f);
			}
			else{
			canRun=true;
			animation.CrossFade("Run");
			currentAnim="Run";
			}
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
		cam.depth=-1f;
		
	}
	// Update is called once per frame
	void Update () {
		if(FPSInputController.controlAnimSpeed)
		{	
			Debug.Log("Slowing     asdfasdfsfd                    animation");
			if(currentAnim != "die"){
			 movementSpeed=0;
			animation[currentAnim].speed = 0.0f;
			}
					
		}
		else if(animation[currentAnim] && animation[currentAnim].speed < 0.1f){
			Debug.Log("Fasting adsfasdfsadf             animation");
		
			// Unlike charecter2Animations and charecter3Animations, movementSpeed is not zeroed
			// here before Activeruns runs.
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
			// Running moves movementSpeed × 2.2 units per second, so after Activeruns it covers 2
			// × 2.2 = 4.4.
			transform.position += transform.forward * movementSpeed * Time.deltaTime*2.2f;	
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(destination.transform.position - transform.position), rotationSpeed*Time.deltaTime);
		}
			else if(isShooting && isAlive)
		{
			// While shooting, the character only turns toward "dest2" and does not move.
			transform.LookAt (destination2.transform);
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(destination2.transform.position - transform.position), rotationSpeed*Time.deltaTime);
		}

	}
}
