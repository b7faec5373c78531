using UnityEngine;

public class levelComplete : MonoBehaviour {

    public static int enemyCount;
    public static bool timerOnComplete;
    public static bool isComplete;
    // Seconds between the last enemy and the stats panel, so the wreck is seen.
    public float timer;

	void Start ()
    {
        // The flags are static, so they are reset each time this scene loads; enemyCount is
        // seeded by playerCountScript.
        timerOnComplete = isComplete = false;
        timer = 3f;
	}

	void Update ()
    {
        if (timerOnComplete)
        {
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                isComplete = true;
                // Level 1 is the scene "asd" and level N+1 the scene "asd N" (see levelselection);
                // completing one unlocks the next. Other scenes unlock nothing.
                string scene = Application.loadedLevelName;
                if (scene == "asd")
                {
                    PlayerPrefs.SetInt("level2", 1);
                }
                else if (scene.StartsWith("asd "))
                {
                    PlayerPrefs.SetInt("level" + (int.Parse(scene.Substring(4)) + 2), 1);
                }
            }
        }
	}
}
