using UnityEngine;

public class enemiesCountCheck : MonoBehaviour {

    public static int enemy1count;
    public static int enemycount;
    GameObject[] enemies;
    GameObject[] enemies1;

	// Use this for initialization
	void Start ()
    {
        // Counts only the tagged enemies present when the scene starts.
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        enemies1 = GameObject.FindGameObjectsWithTag("enemy1");
        enemycount = enemies.Length;
        enemy1count = enemies1.Length;
        // The survival scene sets both counts to 2000 instead of the tagged totals.
        if (Application.loadedLevelName == "survival")
        {
            enemycount = enemy1count = 2000; 
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
