/*
 * Scores a level once it ends and shows the result. A running timer decides the time star. When
 * levelComplete or levelFailed reports the end, a single pass guarded by once disables the camera
 * and pause script, fills the stats panel, adds this level's total to the saved TotalPoints
 * preference and sets rewardCounter. Car points arrive through the static carPoint, which other
 * scripts raise while the level runs. The star count becomes visible stars only on the frame after
 * scoring, because that check sits at the top of Update, before the scoring block.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class pointssystem : MonoBehaviour {

    public float TimeThisLevel;
    public float timer;
    public float rewardCounter;
    /// <summary>
    /// Static so that destroyed cars can add to it from elsewhere; Start resets it, so each loaded
    /// level counts from zero.
    /// </summary>
    public static int carPoint;
    public static int levelCompletePoint;
    public static int healthPoint;
    public int totalThisLevelPoint;
    public int totalOverallPoints;
    public Text carPointTex;
    public Text carpointtex2;
    public Text levelcompleteText;
    public Text levelcompletetext2;
    public Text totalthisLevelText;
    public Text totalthisLevelText2;
    public Text helathText;
    public bool once;
    public bool once1;
    public Sprite a;
    public Sprite b;
    public GameObject statspanel;
    public GameObject levelfailedstats;
    public Camera ca;

    public GameObject canv;
   GameObject player;


    public bool timerReward;

    public GameObject rightStar;
    public GameObject leftStar;
    public GameObject MiddleStar;
    public float timerOfStars;

    /// <summary>
    /// Step index for leftStarMethod: at 0 it shows the left star, waits a second and moves to 1,
    /// so the middle and then the right star follow one second apart.
    /// </summary>
    public int check;
	// Use this for initialization
	void Start () {
        TimeThisLevel = 50f;
        once1 = false;
        timerOfStars=0.5f;
        rewardCounter = 0f;
        rightStar.SetActive(false);
        leftStar.SetActive(false);
        timerReward = false;
        MiddleStar.SetActive(false);
        timer = 0f;
        canv = GameObject.Find("Canvas");
        once = true;
        totalThisLevelPoint = carPoint = levelCompletePoint = healthPoint = 0;
        // PlayerPrefs.GetInt gives 0 when the key was never saved, so a first run starts the
        // overall total at zero.
        totalOverallPoints = PlayerPrefs.GetInt("TotalPoints");

	}

    IEnumerator leftStarMethod()
    {
        if (check == 0)
        {
            leftStar.SetActive(true);
            yield return new WaitForSeconds(1f);
            check=1;
        }
        if (check == 1)
        {
            MiddleStar.SetActive(true);
            yield return new WaitForSeconds(1f);
            check=2;
        }
        if(check==2)
        {
            rightStar.SetActive(true);
            yield return new WaitForSeconds(1f);
            check=3;

        }

    }

	// Update is called once per frame
	void Update () {
        player = GameObject.FindGameObjectWithTag("player");




        if(rewardCounter>0)
        {
          

            // Each star count shows that many stars from the left and resets the counter to 0, so
            // the later checks fail and the stars are set only once.
            if(rewardCounter==3)
            {
               leftStar.SetActive(true);
               MiddleStar.SetActive(true);
               rightStar.SetActive(true);
               rewardCounter = 0f;
            }

            if (rewardCounter == 2)
            {
                leftStar.SetActive(true);
                MiddleStar.SetActive(true);
                rewardCounter = 0f;

            }

            if (rewardCounter == 1)
            {
                leftStar.SetActive(true);
                rewardCounter = 0f;

            }

        }
  







        timer += Time.deltaTime;
        
        // The time star is earned only while the level is finished within TimeThisLevel.
        if(timer<=TimeThisLevel)
        {
            timerReward = true;
        }
        else
        {
            timerReward = false;
        }
         
        if (levelComplete.isComplete || levelFailed.isComplete)
        {
            

            if (once)
            {
                
              
                ca.enabled = false;
                 GetComponent<pausething>().enabled = false; 
                if (levelFailed.isComplete)
                {
                    statspanel.GetComponent<Image>().sprite = a;
                }
                else if (levelComplete.isComplete)
                {
                    statspanel.GetComponent<Image>().sprite = b;
                    levelCompletePoint = 100;
                    // One star for finishing, one more for the time star and one for health above
                    // 50, so rewardCounter reaches at most 3.
                    rewardCounter++;
                    // Health points are three quarters of the remaining health, cut to an int: 80
                    // health gives 60.
                    healthPoint = (int)(player.GetComponent<powerScript>().health*0.75);
                   
                    if(timerReward)
                    {
                        timerReward = false;
                        rewardCounter++;
                    }

                    if(player.GetComponent<powerScript>().health>50)
                    {
                        rewardCounter++;
                        Debug.LogError(rewardCounter.ToString());
                    }

                }
                statspanel.SetActive(true);
                statspanel.GetComponent<GUIEffects>().enabled = true;
                carPointTex.text = carPoint.ToString();
                levelcompleteText.text = levelCompletePoint.ToString();
                // A failed level keeps levelCompletePoint and healthPoint at their Start value of
                // 0, so only car points count; a win with two cars (50), 100 and 60 health points
                // adds 210 to the saved total.
                totalThisLevelPoint = carPoint + levelCompletePoint + healthPoint;
                totalthisLevelText.text = totalThisLevelPoint.ToString();
                helathText.text = healthPoint.ToString();
                totalOverallPoints += totalThisLevelPoint;
                PlayerPrefs.SetInt("TotalPoints", totalOverallPoints);
                once = false;
            }
        }
	
	}
}
