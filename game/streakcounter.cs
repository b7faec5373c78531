/*
 * Draws the count of destroyed cars on screen until the level fails; the static streakCounter is
 * reset in Start and raised by powerScript in the survival level.
 */
using UnityEngine;

public class streakcounter : MonoBehaviour {

    public static int streakCounter;
    public Rect streak;
    public GUIStyle streakS;
 
    public float native_width = 1280f;
    public float native_height = 800f;
	// Use this for initialization
	void Start () {
        streakCounter = 0;

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnGUI() {

        if (!levelFailed.isComplete)
        {
            // Scales the GUI from the 1280 by 800 layout: a 1920 by 1200 screen gives 1.5 on both
            // axes.
            float rx = Screen.width / native_width;
            float ry = Screen.height / native_height;
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
            GUI.Box(streak, "Car Destroyed:  "+streakCounter.ToString(), streakS);
        }

     
    }
}
