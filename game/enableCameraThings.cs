/*
 * Waits until carManager.born is set, then enables the points, pause, level-failed and
 * level-complete components on this object and disables itself.
 */
using UnityEngine;

public class enableCameraThings : MonoBehaviour {

	void Start () {
	
	}
	
	void Update ()
    {
	    if(carManager.born)
        {
            GetComponent<pointssystem>().enabled = true;
            GetComponent<pausething>().enabled = true;
            GetComponent<levelFailed>().enabled = true;
            GetComponent<levelComplete>().enabled = true;
            gameObject.GetComponent<enableCameraThings>().enabled = false;
        }
	}
}
