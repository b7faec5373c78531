/*
 * Once the CarDestroy component on object a reports check, counts down three seconds and then
 * destroys this object.
 */
using UnityEngine;

public class WHEELDESTROY : MonoBehaviour {

    public float timer;
    public GameObject a;
    void Start() {
        timer = 3f;
    }

    void Update() {
        if (a.GetComponent<CarDestroy>().check)
        {
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }
}
