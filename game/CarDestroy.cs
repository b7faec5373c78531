/*
 * Deactivates its object once check is set and the four-second timer, counted down by frame time,
 * runs out.
 */
using UnityEngine;

public class CarDestroy : MonoBehaviour 
{
    public bool check;
    public float timer;
	void Start () 
    {
        check = false;
        Time.timeScale = 1;
        timer = 4;
	}
    void Update () 
    {
        if (check)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                gameObject.SetActive(false);
            }
        }
	}
}
