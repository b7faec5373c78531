using UnityEngine;
public class testing : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Reloads whichever scene is currently loaded, restarting it from scratch.
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
