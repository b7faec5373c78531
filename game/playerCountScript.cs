using UnityEngine;

public class playerCountScript : MonoBehaviour {

    public int enemyCount;
	// Use this for initialization
	void Start () {
        // Seeds the shared static count from this inspector value once; afterwards Update only
        // mirrors the static back here.
        levelComplete.enemyCount = enemyCount;
	
	}
	
	// Update is called once per frame
	void Update () {
        enemyCount = levelComplete.enemyCount;
	
	}
}
