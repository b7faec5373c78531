using UnityEngine;

public class DepthUIScript : MonoBehaviour {

    /// <summary>
    /// Written each frame as the negative camera distance, so nearer panels hold larger values.
    /// </summary>
    public float depth;
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
