/*
 * Drives one character that walks toward the object named "dest1" from Start, switches between
 * walk, run, jump and hurt clips, and plays a death sequence. Its static flags canMove, canRun and
 * isAlive are shared by every instance and pick the movement branch in Update each frame. dieChar
 * and hurtChar show the extra camera with depth 1 and start CamReset. After 2 scaled seconds,
 * CamReset hides the camera again and undoes the time scale and the
 * FPSInputController.controlAnimSpeed flag that dieChar sets.
 */
using UnityEngine;
using System.Collections;

public class charecter1Animations : MonoBehaviour {
	GameObject levelScriptComponent;
	public static bool canRun,isAlive,isDied;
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
		levelScriptComponent=GameObject.Find("LevelScript");
	isAlive=true;
		canMove=true;
			destination = GameObject.Find("dest1");
		// The camera stays hidden until dieChar or hurtChar shows it.
		cam.gameObject.SetActive(false);
	
	}
	public void dieChar()
	{
		// Halving the time scale also slows the WaitForSeconds(2) in CamReset, so the death
		// sequence lasts about 4 real seconds.
		Time.timeScale=0.5f;
		isAlive=false;
		canRun=false;
		canMove=false;
			cam.gameObject.SetActive(true);
	    iTween.MoveTo(cam.gameObject,iTween.Hash("x",tweenPos.transform.position.x,"y",tweenPos.transform.position.y,"z",tweenPos.transform.position.z,"time",2,"delay",0));
		  iTween.RotateTo(cam.gameObject,iTween.Hash("x",tweenPos.transform.eulerAngles.x,"z",tweenPos.transform.eulerAngles.z,"time",2,"delay",0));
		                 animation.CrossFade("die");
		currentAnim="die";
		// The Update of this and each other character class reads this static flag and freezes its
		// current clip and movement while it is set, except for a character whose clip is die.
		FPSInputController.controlAnimSpeed=true;
		cam.depth=1;
	            // Each call, including a repeated one, raises the shared target counter by one
	            // before the level script is messaged.
	            levelScript.currentTarget++;
		levelScriptComponent.SendMessage("WaitForLevelComplete");
		
		StartCoroutine("CamReset");
		
	}
	public void reload()
	{
		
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
			cam.depth=1;
			StartCoroutine("CamReset");
			StartCoroutine("waitForAnimationChange");
		}
	}
	IEnumerator waitForAnimationChange()
	{
		// Waits for the length of the Animation component's default clip, which is not necessarily
		// _hurt, before switching to run.
		yield return new WaitForSeconds(animation.clip.length);
		if(isAlive)
		{
			PlayerPrefs.SetInt("PlaybgSound",1);
			canMove=false;
				canRun=true;
				animation.CrossFade("run");
					currentAnim="run";
			Debug.Log(""+animation[currentAnim].speed);
			GameObject.Find("PlayBgSound").SendMessage("SwitchSound");

		}
		
	}
	void OnTriggerEnter(Collider col)
	{
		Debug.Log("collider object"+col.gameObject.name);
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
		// After a jump the character returns to walk if canMove is set, otherwise to run if canRun
		// is set; if neither holds, the jump clip stays as the last state.
		if(canMove && isAlive){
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
		FPSInputController.controlAnimSpeed=false;
		cam.gameObject.SetActive(false);
		cam.depth=-1f;
		
	}
	void Activeruns(){
		// Called one second after Update finds the clip speed below 0.1; restores normal clip
		// speed and the walking speed of 2.5.
		animation[currentAnim].speed = 1.0f;
		movementSpeed=2.5f;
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
			Invoke("Activeruns",1f);
		}
			 if(canMove && isAlive)
		{
			
			transform.LookAt (destination.transform);
			// Walking covers movementSpeed × 0.5 units per second, e.g. 2.5 × 0.5 = 1.25; the run
			// branch below uses 1.2, giving 3 units per second.
			transform.position += transform.forward * movementSpeed * Time.deltaTime*0.5f;	
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(destination.transform.position - transform.position), rotationSpeed*Time.deltaTime);
			
		}
			else if(canRun && isAlive)
		{
			transform.LookAt (destination.transform);
			transform.position += transform.forward * movementSpeed * Time.deltaTime*1.2f;	
				
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(destination.transform.position - transform.position), rotationSpeed*Time.deltaTime);
			
		}
		
	
	}
}
