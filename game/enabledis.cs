/*
 * Keeps the AI car controller off until carManager.born is true, then enables both car controllers
 * and disables itself.
 */
using UnityEngine;

public class enabledis : MonoBehaviour {
	
	void Start ()
    {
        GetComponent<RCCAICarController>().enabled = false;
	}
	
	void Update ()
    {
	    if(carManager.born)
        {
            GetComponent<RCCAICarController>().enabled = true;
            GetComponent<RCCCarControllerV2>().enabled = true;
            gameObject.GetComponent<enabledis>().enabled = false;
        }
	}
}
