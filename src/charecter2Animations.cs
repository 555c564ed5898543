/*
 * Controls an enemy that idles, is hurt, shoots while facing the object named "dest2", or runs
 * toward "dest1", and dies with a camera sequence. Two repeating invokes from Start alternate idle
 * clips while the character is neither running nor shooting. On levels 2 to 10 a hurt turns into
 * shooting through isAlert, which repeats Shoot every 3 seconds and lowers the health bar through
 * the CheckForHelath message. The object found as "charecter2" is also sent isAlert during that
 * switch and on death, while charecter3Animations.isAlive holds. The static flags are shared
 * between instances and read by other classes.
 */
using UnityEngine;
using System.Collections;

public class charecter2Animations : MonoBehaviour {
	GameObject levelScriptComponent;
	GameObject charecter3Component;
	GameObject destination2;
	GameObject healthComponent;

	public static bool canRun, isAlive,isShooting,isDied;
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
		levelScriptComponent=GameObject.Find("LevelScript");
		// The object named "charecter2" is the one sent isAlert when this character is hurt or
		// dies.
		charecter3Component=GameObject.Find("charecter2");
		// idle_1 first fires after 3 s and then every 1.5 s; idle_2 first fires after 8 s and then
		// every 4 s.
		InvokeRepeating("idle_1",3f,1.5f);
		InvokeRepeating("idle_2",8f,4);
		isAlive=true;isShooting=false;
		destination = GameObject.Find("dest1");
		cam.gameObject.SetActive(false);

	}
	public void dieChar()
	{
		
		// The alert to the other character goes out before isAlive is cleared here, and is skipped
		// if that character is already dead.
		if(charecter3Animations.isAlive)
		{
			charecter3Component.SendMessage("isAlert");
		}
		// A time scale of 0.5 doubles the real length of CamReset's 2-second wait, to about 4
		// seconds.
		Time.timeScale=0.5f;
		isAlive=false;
		canRun=false;
		canMove=false;
		cam.gameObject.SetActive(true);
		iTween.MoveTo(cam.gameObject,iTween.Hash("x",tweenPos.transform.position.x,"y",tweenPos.transform.position.y,"z",tweenPos.transform.position.z,"time",2,"delay",0));
		 iTween.RotateTo(cam.gameObject,iTween.Hash("x",tweenPos.transform.eulerAngles.x,"z",tweenPos.transform.eulerAngles.z,"time",2,"delay",0));
		animation.CrossFade("die");
		currentAnim="die";
		cam.depth=1;
		levelScript.currentTarget++;
		levelScriptComponent.SendMessage("WaitForLevelComplete");
		
		StartCoroutine("CamReset");
		
	}
	public void idle_1()
	{
		
		// Idle clips only start while the character is alive, not running and not shooting;
		// otherwise the repeating call does nothing.
		if(!canRun && isAlive && !isShooting)
		{

		animation.CrossFade("idle");
		currentAnim="idle";
		}
	}
	public void idle_2()
	{
		
		if(!canRun && isAlive && !isShooting)
		{

		animation.CrossFade("Idle2");
		currentAnim="Idle2";
		}
	}
	public void hurtChar()
	{
		
		if(isAlive)
		{
			Debug.Log("hurting again");
		cam.gameObject.SetActive(true);
		animation.CrossFade("_hurt");
		currentAnim="_hurt";
			canMove=false;
			canRun=false;
			cam.depth=1;
			StartCoroutine("CamReset");
			StartCoroutine("waitForAnimationChange");
		}
	}
	public void Shoot()
	{
		
		if(isAlive){
			// The background-sound switch is skipped when no object named "PlayBgSound" exists.
			if(GameObject.Find("PlayBgSound"))
			GameObject.Find("PlayBgSound").SendMessage("SwitchSound");
			isShooting=true;			
			if(animation["Shoot"])
			animation.CrossFade("Shoot");
			currentAnim="Shoot";
			// Damage depends on the selected level: levels up to 5 send 5 with CheckForHelath,
			// higher levels send 10; e.g. level 3 gives 5 and level 6 gives 10.
			if(LevelSelection.clickedLevel<=5)
			{
				if(healthComponent){
					healthComponent.SendMessage("CheckForHelath",5);
				}
				
			}
			else{
				if(healthComponent){
					healthComponent.SendMessage("CheckForHelath",10);
				}
			
			}
		}
	}
	/// <summary>
	/// Starts a 3-second repeat of Shoot; alerting this enemy again restarts it.
	/// </summary>
	public void isAlert()
	{
		// When isAlive is false the cancel still runs, so a dead character stops shooting and no
		// new repeat starts.
		CancelInvoke("Shoot");
		if(isAlive)
			InvokeRepeating("Shoot",0.5f,3);
	}
	IEnumerator waitForAnimationChange()
	{
		yield return new WaitForSeconds(0.5f);
		if(isAlive)
		{
		// Levels 2 to 10 switch to shooting; any other level value makes the character run toward
		// the destination instead.
		if(LevelSelection.clickedLevel==2 || LevelSelection.clickedLevel==3 || LevelSelection.clickedLevel==4
		   || LevelSelection.clickedLevel==5 || LevelSelection.clickedLevel==6 || LevelSelection.clickedLevel==7
		   || LevelSelection.clickedLevel==8 || LevelSelection.clickedLevel==9 || LevelSelection.clickedLevel==10){
				isAlert();
			if(charecter3Animations.isAlive)
			{
				charecter3Component.SendMessage("isAlert");
			}

		}
			else{
				canRun=true;
				animation.CrossFade("run");
				currentAnim="run";
				if(LevelSelection.clickedLevel==2 || LevelSelection.clickedLevel==3 || LevelSelection.clickedLevel==9){
					charecter3Animations.canRun=true;

				}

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
		if(canMove){
			animation.CrossFade("walk");
			currentAnim="walk";
		}
		else if(canRun && isAlive){
			animation.CrossFade("run");
			currentAnim="run";
		}
	}
	IEnumerator CamReset()
	{
		yield return new WaitForSeconds(2);
		Time.timeScale=1f;
		cam.gameObject.SetActive(false);
		cam.depth=-1f;
		
	}
	void Activeruns(){
	animation[currentAnim].speed = 1.0f;
		Debug.Log(""+movementSpeed);
		movementSpeed=2.5f;
}
	// Update is called once per frame
	void Update () {
		// While FPSInputController.controlAnimSpeed is set, the current clip and movement are
		// frozen unless the clip is die. Once the flag is cleared, a clip left with speed under
		// 0.1 has movement zeroed and is restarted by Activeruns one second later.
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
			// Running covers movementSpeed × 1.2 units per second, e.g. 2.5 × 1.2 = 3; walking
			// above uses 0.5.
			transform.position += transform.forward * movementSpeed * Time.deltaTime*1.2f;	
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
