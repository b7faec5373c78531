/*
 * Enables the gameover component once carManager.born becomes true, then disables itself so the
 * check stops.
 */
using UnityEngine;

public class enableGameOver : MonoBehaviour {

	void Start ()
    {
	    
	}
	
	void Update ()
    {
	    if(carManager.born)
        {
            GetComponent<gameover>().enabled = true;
            gameObject.GetComponent<enableGameOver>().enabled = false;
        }
	}
}
