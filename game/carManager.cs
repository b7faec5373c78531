/*
 * Spawns the car stored under the carsID preference at this object's position on the first Update,
 * then raises the static born flag that other scripts poll to enable themselves. Separately, it
 * hides the yoyo-tagged object after three seconds.
 */
using UnityEngine;

public class carManager : MonoBehaviour {

    public GameObject[] cars;
    int carid;
    public static bool born;
    public bool once;
    public float timer;
    public GameObject Text1;


	void Start ()
    {
        timer = 3f;
        born = false;
        once = true;
        carid = PlayerPrefs.GetInt("carsID");
        Text1 = GameObject.FindGameObjectWithTag("yoyo");
	}

	void Update ()
    {
        timer -= Time.deltaTime;
        if (timer <= 0f)
        {
            Text1.SetActive(false);
        }
        if (once)
        {
            Instantiate(cars[carid], transform.position, Quaternion.identity);
            once = false;
            born = true;
        }
	}
}
