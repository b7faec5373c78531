/*
 * Sets the Animator's hello parameter to true once, when the object starts.
 */
using UnityEngine;

public class animthingsloading : MonoBehaviour {

	void Start () {
        GetComponent<Animator>().SetBool("hello", true);
	}

	void Update () {
	
	}
}
