/*
 * Fails the level when an object named "bodyHits" or "obstacle" enters this trigger: it runs the
 * level-fail actions and sends LevelFailedBeforePopup to the LevelScript object.
 */
using UnityEngine;

public class enemyTrigger : MonoBehaviour {
	GameObject levelScriptComponent;


	void OnTriggerEnter(Collider other) {
		Debug.Log("ON Trigger");
		levelScriptComponent=GameObject.Find("LevelScript");
		Debug.Log(other.gameObject.name + "trgger obj name");;
		if(other.gameObject.name=="bodyHits" || other.gameObject.name=="obstacle" )
		{
			Debug.Log("hitting");
			// On level 4 a hit fails the level only while charecter3Animations.isAlive is true; on
			// every other level it always does.
			if(LevelSelection.clickedLevel==4 && charecter3Animations.isAlive)
			{
				
			gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page,PlayerPrefs.GetInt("Level"));
			levelScriptComponent.SendMessage("LevelFailedBeforePopup");
			}
			else if(LevelSelection.clickedLevel!=4)
			{
				gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page,PlayerPrefs.GetInt("Level"));
			levelScriptComponent.SendMessage("LevelFailedBeforePopup");
			}
		}
	}

	void OnColliderEnter(Collision other) {
		Debug.Log("ON Trigger");
		levelScriptComponent=GameObject.Find("LevelScript");
		Debug.Log(other.gameObject.name + "trgger obj name");;
		if(other.gameObject.name=="bodyHit")
		{
			Debug.Log("hitting");
			gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page,PlayerPrefs.GetInt("Level"));
			levelScriptComponent.SendMessage("LevelFailedBeforePopup");
		}
	}
}
