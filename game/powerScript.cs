/*
 * Tracks the health of one car, player or enemy by tag, and plays out its damage and death.
 * Collisions between tagged cars lower health according to speed. Update draws the health bar and
 * switches to the burning, dead look once health reaches zero. Explode, called when the slower
 * car's health runs out in a collision, calls stoppingDeadAnim and then breaks the car into loose
 * physics parts. stoppingDeadAnim updates the static enemy counters, streak, car points and
 * game-over flags shared with other scripts, and deactivates the car.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class powerScript : MonoBehaviour {

    public GameObject a;
	public GameObject bss;
    public GameObject[] tires ;
    public GameObject explosion;
    public bool onceforall;
    public GameObject movingUpImage;
    public int healtMax;
     public int health ;
    public int healthDecreament;
    public GameObject healthBack;
    public bool isdead;
    public bool isdestroyed;
    public float destroyingtimer;
    public bool collisionCheckHealth;
    public bool oncing;

    public Transform wheel1;
    public Transform wheel2;
    public Transform wheel3;
    public Transform wheel4;
    public Transform wheel5;
    public Transform wheel6;
    public Transform wheel7;
    public Transform wheel8;


    public GameObject smoke;
    public GameObject fire;
    public GameObject playercar;
    public Transform[] abcd;

    /// <summary>
    /// Ends the death state for this car. For the enemy and enemy1 tags it records the counts, the
    /// streak and 25 car points, but outside the survival level only while the matching gameover
    /// flag is still true; in survival the player is healed to 100 and the counter decrements also
    /// wait for oncing.
    /// </summary>
    public void stoppingDeadAnim()
    {
        GetComponent<Animator>().SetBool("dead", false);
        if (gameObject.tag == "enemy")
        {

            if (Application.loadedLevelName == "survival")
            {
                playercar = GameObject.FindGameObjectWithTag("player");
                playercar.GetComponent<powerScript>().health = 100;
                streakcounter.streakCounter++;
                if (Application.loadedLevelName == "survival")
                {



                    // oncing gates the decrements and the enemyCarManager reset so one death
                    // lowers the counts once; it is set false here and true again by Start or the
                    // next car collision.
                    if (oncing)
                    {
                        oncing = false;
                        enemiesCountCheck.enemycount--;
                        levelComplete.enemyCount--;
                        enemyCarManager.carAvail = false;
                        enemyCarManager.once = true;
                    }
                }
                else
                {
                    enemiesCountCheck.enemycount--;
                    levelComplete.enemyCount--;
                }
                movingUpImage.SetActive(true);

                movingUpImage.GetComponent<Image>().enabled = true;

                movingUpImage.GetComponent<Animator>().SetBool("goup", true);
                pointssystem.carPoint += 25;
                // When the last enemy of this kind is gone, enemy1check is cleared, which also
                // stops later enemy deaths outside survival from being counted.
                if (enemiesCountCheck.enemycount <= 0)
                {
                    gameover.enemy1check = false;
                }
                this.gameObject.SetActive(false);
            }
            else
            {
                if (gameover.enemy1check)
                {
                    if (Application.loadedLevelName == "survival")
                    {



                        if (oncing)
                        {
                            oncing = false;
                            enemiesCountCheck.enemycount--;
                            levelComplete.enemyCount--;
                            enemyCarManager.carAvail = false;
                            enemyCarManager.once = true;
                        }
                    }
                    else
                    {
                        enemiesCountCheck.enemycount--;
                        levelComplete.enemyCount--;
                    }

                    movingUpImage.SetActive(true);

                    movingUpImage.GetComponent<Image>().enabled = true;

                    movingUpImage.GetComponent<Animator>().SetBool("goup", true);
                    pointssystem.carPoint += 25;
                    if (enemiesCountCheck.enemycount <= 0)
                    {
                        gameover.enemy1check = false;
                    }
                    this.gameObject.SetActive(false);
                }
            }
        }
        // Same bookkeeping for the second enemy kind, using enemy1count and the enemy2check flag;
        // it also sets isdestroyed so Update stops redrawing the death visuals.
        if (gameObject.tag == "enemy1")
        {
            if (Application.loadedLevelName == "survival")
            {
                playercar = GameObject.FindGameObjectWithTag("player");
                playercar.GetComponent<powerScript>().health = 100;
                streakcounter.streakCounter++;
                isdestroyed = true;

                if (Application.loadedLevelName == "survival")
                {



                    if (oncing)
                    {
                        oncing = false;
                        enemiesCountCheck.enemy1count--;
                        levelComplete.enemyCount--;
                        enemyCarManager.carAvail = false;
                        enemyCarManager.once = true;
                    }
                }
                else
                {
                    enemiesCountCheck.enemy1count--;
                    levelComplete.enemyCount--;
                }
                movingUpImage.SetActive(true);
                movingUpImage.GetComponent<Animator>().SetBool("goup", true);
                pointssystem.carPoint += 25;

                if (enemiesCountCheck.enemy1count <= 0)
                {
                    gameover.enemy2check = false;
                }

                this.gameObject.SetActive(false);
            }
            else
            {
                if (gameover.enemy2check)
                {
                    isdestroyed = true;

                    if (Application.loadedLevelName == "survival")
                    {



                        if (oncing)
                        {
                            oncing = false;
                            enemiesCountCheck.enemy1count--;
                            levelComplete.enemyCount--;
                            enemyCarManager.carAvail = false;
                            enemyCarManager.once = true;
                        }
                    }
                    else
                    {
                        enemiesCountCheck.enemy1count--;
                        levelComplete.enemyCount--;
                    }
                    movingUpImage.SetActive(true);
                    movingUpImage.GetComponent<Animator>().SetBool("goup", true);
                    pointssystem.carPoint += 25;

                    if (enemiesCountCheck.enemy1count <= 0)
                    {
                        gameover.enemy2check = false;
                    }

                    this.gameObject.SetActive(false);
                }
            }
        }
        // SetActive(false) above does not end this method, so isdead is still set and the player
        // check still runs for a car that was just deactivated.
        isdead = true;
        if (gameObject.tag == "player")
        {

            isdestroyed = true;
            // Signals levelFailed that the player is gone; the player car adds no counts or points
            // here.
            levelFailed.timerOnFailed = true;
            

            this.gameObject.SetActive(false);
        }
    }

    void Awake() {

        // Resources.FindObjectsOfTypeAll also returns inactive and non-scene objects, so the score
        // pop-up image is found even while hidden; if several objects carry the enemyImage tag,
        // the last one in the list is kept.
        abcd = Resources.FindObjectsOfTypeAll<Transform>();
        foreach(Transform t in abcd)
        {
            if(t.gameObject.tag=="enemyImage")
            {
                movingUpImage = t.gameObject;
            }
        }
    
    }

	// Use this for initialization
	void Start () {
        oncing = true;
        // The player's health bar is the object named BI, and every other car's is HI.
        if (gameObject.tag == "player")
        {
            healthBack = GameObject.Find("BI");
        }
        else
        {
            healthBack = GameObject.Find("HI");
        }
		onceforall = true ;
        destroyingtimer=0.1f;
        isdestroyed = false;
        // Wheels 1 to 4 are the intact set shown while alive; 5 to 8 are the set Update shows on
        // death.
        wheel1.GetComponent<MeshRenderer>().enabled = true;
        wheel2.GetComponent<MeshRenderer>().enabled = true;
        wheel3.GetComponent<MeshRenderer>().enabled = true;
        wheel4.GetComponent<MeshRenderer>().enabled = true;
        wheel5.GetComponent<MeshRenderer>().enabled = false;
        wheel6.GetComponent<MeshRenderer>().enabled = false;
        wheel7.GetComponent<MeshRenderer>().enabled = false;
        wheel8.GetComponent<MeshRenderer>().enabled = false;

		isdead = false; 
		// Health starts at 100 whatever the inspector holds, and the health bar divides by
		// healtMax.
		health = healtMax = 100;
		
	}


 void OnCollisionEnter(Collision other) {
     // Only tagged cars count, so the other object is expected to carry powerScript and a
     // Rigidbody.
     if (other.gameObject.tag == "enemy" ||other.gameObject.tag=="enemy1" || other.gameObject.tag=="player")
     {
         oncing = true;
     	
     	// Only the slower car of a collision is hurt here by a fixed healthDecreament; the faster
     	// car instead reduces the other car's health by half its own speed, as an integer.
     	if (other.gameObject.GetComponent<Rigidbody> ().velocity.magnitude > gameObject.GetComponent<Rigidbody> ().velocity.magnitude) {
                health -= healthDecreament;
     		if (health <= 0) {
                Explode(other);
                isdestroyed = true;
     		}
     	} else {
     		// The cast binds before the division: a speed of 31.8 becomes 31, then 31 / 2 = 15
     		// damage. Equal speeds also land here.
     		other.gameObject.GetComponent<powerScript> ().health -= (int)gameObject.GetComponent<Rigidbody> ().velocity.magnitude / 2 ;

     	}
     }
 }

    public void Explode(Collision other)
    {
        // Called before the onceforall check, so the bookkeeping in stoppingDeadAnim runs on every
        // call, while the break-apart below runs once.
        stoppingDeadAnim();
        if (onceforall)
        {
            onceforall = false;
            explosion.SetActive(true);
            a.AddComponent<BoxCollider>();
            a.GetComponent<Collider>().isTrigger = false;
            a.transform.parent = null;
            a.AddComponent<Rigidbody>();
            a.GetComponent<Rigidbody>().useGravity = true;
            a.GetComponent<Rigidbody>().mass = 1000;
            // VelocityChange ignores mass, so the body takes on the other car's velocity, applied
            // along its own local axes.
            a.GetComponent<Rigidbody>().AddRelativeForce(other.gameObject.GetComponent<Rigidbody>().velocity, ForceMode.VelocityChange);
            // Seeded once from the clock, so each tire draws its own mass.
            UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
            foreach (GameObject go in tires)
            {
                go.AddComponent<BoxCollider>();
                go.GetComponent<Collider>().isTrigger = false;
                go.transform.parent = null;
                go.AddComponent<Rigidbody>();
                go.GetComponent<Rigidbody>().useGravity = true;

                // The int overload excludes the upper bound, so each tire weighs 800 to 999.
                go.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(800, 1000);
                go.GetComponent<Rigidbody>().AddRelativeForce(other.gameObject.GetComponent<Rigidbody>().velocity, ForceMode.VelocityChange);
            }
            a.GetComponent<CarDestroy>().check = true;
            this.gameObject.SetActive(false);
        }
    }

	void Update()
	{

		

		// The float cast avoids integer division: 75 health out of 100 fills 0.75 of the bar
		// instead of 0.
		healthBack.GetComponent<Image>().fillAmount = (float)health/healtMax;

        // a only gains a Rigidbody in Explode, so the explosion follows the flying body after
        // that.
        if (a.GetComponent<Rigidbody>() != null)
        {
            explosion.transform.position = a.transform.position;
        }



		// Runs every frame while health is at or below zero and isdestroyed is still false,
		// setting the same death visuals each frame.
		if (!isdestroyed && health <= 0) {

            isdead = true;
            smoke.SetActive(true);
            fire.SetActive(true); 


            GetComponent<Animator>().SetBool("dead",true);
            wheel1.GetComponent<MeshRenderer>().enabled = false;
            wheel2.GetComponent<MeshRenderer>().enabled = false;
            wheel3.GetComponent<MeshRenderer>().enabled = false;
            wheel4.GetComponent<MeshRenderer>().enabled = false;
            wheel5.GetComponent<MeshRenderer>().enabled = true;
            wheel6.GetComponent<MeshRenderer>().enabled = true;
            wheel7.GetComponent<MeshRenderer>().enabled = true;
            wheel8.GetComponent<MeshRenderer>().enabled = true;

            
		}


	
	}
	
}
