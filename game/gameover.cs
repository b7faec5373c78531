/*
 * Acts as a kill trigger and a level-completion watcher. A player entering it gets health 0 and
 * sets levelComplete.timerOnFailed. Cars tagged enemy or enemy1 get health 0 and their
 * RCCAICarController disabled: always in the survival scene, and elsewhere only while their check
 * flag is true and levelComplete.enemyCount is above zero. Update starts the completion timer when
 * that count drops to zero.
 */
using UnityEngine;

public class gameover : MonoBehaviour {
	public static bool once;
	public static bool enemy1check, enemy2check;
	// Use this for initialization
	void Start () {
		once=true;
		enemy1check = enemy2check = true;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag== "player")
		{
			other.gameObject.GetComponent<powerScript>().health=0;
			levelFailed.timerOnFailed=true;
		}
		if(other.gameObject.tag=="enemy" || other.gameObject.tag=="enemy1")
		{
			Debug.Log ("yo yo honey singh");
			if(other.gameObject.tag=="enemy")
			{
				if(Application.loadedLevelName=="survival")
				{
				other.gameObject.GetComponent<powerScript>().health=0;
					other.gameObject.GetComponent<RCCAICarController>().enabled=false;
				}
				else if(enemy1check==true && levelComplete.enemyCount>0)
				{
					other.gameObject.GetComponent<powerScript>().health=0;
					other.gameObject.GetComponent<RCCAICarController>().enabled=false;
				}
			}
			if(other.gameObject.tag=="enemy1")
			{
				Debug.Log ("yo yo honey singh");
				if(Application.loadedLevelName=="survival")
				{
					other.gameObject.GetComponent<powerScript>().health=0;
					other.gameObject.GetComponent<RCCAICarController>().enabled=false;
				}
				else if(enemy2check==true && levelComplete.enemyCount>0)
				{
					other.gameObject.GetComponent<powerScript>().health=0;
					other.gameObject.GetComponent<RCCAICarController>().enabled=false;
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
		// once is static, so across all instances only the first Update to see the zero count sets
		// the timer.
		if(levelComplete.enemyCount<=0 && once==true)
		{  Debug.LogError("whatsup");
			once=false;	
			levelComplete.timerOnComplete=true;
		}
	}
}
