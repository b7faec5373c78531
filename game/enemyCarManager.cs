/*
 * Spawns enemy cars at this object's position and rotation, cycling through cars entries 0 to 2 by
 * countercas. While the static once flag is true, one car spawns after two seconds and once is
 * cleared. A second branch spawns a car when totalCounter is 6 and mytimer has run out.
 */
using UnityEngine;

public class enemyCarManager : MonoBehaviour {

    public GameObject[] cars;
    public static bool carAvail;
    public static bool once;
    public float timer;
    public float intimer;
    public float mytimer;
    public  int countercas ;
    public int totalCounter;
	void Start ()
    {
        countercas = totalCounter= 0;
        intimer = 0.5f;
        once = true;
        timer = mytimer= 2f;
        carAvail = true;
        Time.timeScale = 1f;
	}	
	void Update ()
    {
        // When mytimer has run out while totalCounter is 6, one car spawns and totalCounter
        // becomes 7, which ends this branch; mytimer is not reset.
        if (totalCounter == 6)
        {
            mytimer -= Time.deltaTime;
            if (mytimer <= 0f)
            {
                Instantiate(cars[countercas], transform.position, transform.rotation);
                countercas++;
                totalCounter++;
                if (countercas == 3)
                    countercas = 0;
            }
        }
        if (once)
        {
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                carAvail = false;
                if (!carAvail)
                {
                    carAvail = true;
                    timer = 2f;
                    once = false;
                    Random.seed = (int)System.DateTime.Now.Ticks;
                    Instantiate(cars[countercas], transform.position, transform.rotation);
                    countercas++;
                    totalCounter++;
                    // countercas wraps to 0 after index 2, so cars needs at least three entries.
                    if (countercas >= 3)
                    { 
                        countercas = 0;
                    }
                }
            }
        }
	}
}
