using UnityEngine;

public class levelFailed : MonoBehaviour {

    public static bool timerOnFailed;
    public static bool isComplete;
    // Seconds between losing the player and the stats panel, so the wreck is seen.
    public float timer;

	void Start ()
    {
        // The flags are static, so they are reset each time this scene loads.
        timerOnFailed = isComplete = false;
        timer = 3f;
	}

	void Update ()
    {
        if (timerOnFailed)
        {
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                isComplete = true;
            }
        }
	}
}
