using UnityEngine;

public class animationGoUpFalse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    public void stopMovingUp()
    {
        // Clear goup while the object is still active, before hiding it.
        GetComponent<Animator>().SetBool("goup", false);
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
