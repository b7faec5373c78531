/*
 * Runs a three-car selection screen. Right and Left step counter between 0 and 2, set a target x
 * from position and show the matching bar, and OnGUI slides this object toward that target. OnGUI
 * also shows either Play or Buy depending on owned, and draws the price when the car is not owned.
 * buyButton spends coins and saves ownership under car plus the index. playButton saves the index
 * as carsID, which carManager reads, and loads the scene named by storeScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class carselection : MonoBehaviour {

    public GameObject play;
    public GameObject buy;
    public Text aasd;
    public GameObject ferraiBar;
    public GameObject F1Bar;
    public GameObject hummerBar;

    public bool rightButton;
    public bool leftButton;
    public int coins;

    /// <summary>
    /// owned and price are indexed like counter; owned holds 1 for an owned car and 0 otherwise.
    /// </summary>
    int[] owned;
    int[] price;
    public int counter;

    /// <summary>
    /// x1 to x3 are the x positions this object slides to for cars 0, 1 and 2.
    /// </summary>
    private float x1 = 77.97f;
    private float x2 = 94f;
    private float x3 = 108f;
    private float x4 = 101.8f;
    private float x5 = 110f;

    public Rect unlock;
    public Rect coinRect;
    public Rect priceRect;

    public Rect downbar;
    public Rect upbar;
    public Rect wait;

    //for rects
    public float native_width = 1280;
    public float native_height = 800;

    public GUIStyle rightS;
    public GUIStyle backS;
    public GUIStyle leftS;
    public GUIStyle playS;
    public GUIStyle unlockS;
    public GUIStyle coinRectS;
    public GUIStyle priceRectS;
    public GUIStyle downbarS;
    public GUIStyle upbarS;
    public GUIStyle waitS;

    float[] position;
    public bool waitForUpdate;

    Vector3 targetPosition;

    void Start()
    {
        //for playbuttons
        play.SetActive(true);
        play.GetComponent<Button>().interactable = true;
        buy.SetActive(false);
        buy.GetComponent<Button>().interactable = false;
        waitForUpdate = false;
        Time.timeScale = 1f;
        // TotalPoints is the saved coin balance, and buyButton writes it back after a purchase.
        coins = PlayerPrefs.GetInt("TotalPoints");
        aasd.text = coins.ToString();
        Debug.Log(coins.ToString());
        rightButton = leftButton = false;
        counter = 0;

        owned = new int[3];
        position = new float[3];
        position[0] = x1;
        position[1] = x2;
        position[2] = x3;

        price = new int[3];
        price[0] = 0;
        price[1] = 800;
        price[2] = 1200;

        // PlayerPrefs.GetInt returns 0 for a missing key, so cars 1 and 2 start unowned until
        // bought, while car 0 is always owned.
        owned[0] = 1;
        owned[1] = PlayerPrefs.GetInt("car1");
        owned[2] = PlayerPrefs.GetInt("car2");
    }


    public void Right()
    {
        waitForUpdate = false;
        // counter stops at 2, so pressing Right on the last car keeps the same target but still
        // sets rightButton.
        counter++;
        if (counter > 2)
            counter = 2;
        
        // Only x changes; y and z stay where they are.
        targetPosition = new Vector3(position[counter], transform.position.y, transform.position.z);
        rightButton = true;
        if (counter == 0)
        {
            ferraiBar.SetActive(true);
            F1Bar.SetActive(false);
            hummerBar.SetActive(false);
        }
        if (counter == 1)
        {
            ferraiBar.SetActive(false);
            F1Bar.SetActive(true);
            hummerBar.SetActive(false);
        }
        if (counter == 2)
        {
            ferraiBar.SetActive(false);
            F1Bar.SetActive(false);
            hummerBar.SetActive(true);
        }
    }

    public void playButton()
    {
        PlayerPrefs.SetInt("carsID", counter);
        Application.LoadLevel(PlayerPrefs.GetString("storeScene"));
    }

    public void buyButton()
    {
        Debug.Log("hurrah");

        // Example: with 1000 coins and counter 1, the price of 800 leaves 200 and car1 is saved as
        // 1; with 700 coins nothing changes.
        if (coins >= price[counter])
        {
            coins = coins - price[counter];
            owned[counter] = 1;
            PlayerPrefs.SetInt("TotalPoints", coins);
            // The key is car plus the index, matching the car1 and car2 keys that Start reads
            // back.
            PlayerPrefs.SetInt("car" + counter, 1);
        }
    }

    public void Left()
    {
        waitForUpdate = false;
        counter--;
        if (counter < 0)
            counter = 0;
        targetPosition = new Vector3(position[counter], transform.position.y, transform.position.z);
        leftButton = true;
        if (counter == 0)
        {
            ferraiBar.SetActive(true);
            F1Bar.SetActive(false);
            hummerBar.SetActive(false);
        }
        if (counter == 1)
        {
            ferraiBar.SetActive(false);
            F1Bar.SetActive(true);
            hummerBar.SetActive(false);
        }
        if (counter == 2)
        {
            ferraiBar.SetActive(false);
            F1Bar.SetActive(false);
            hummerBar.SetActive(true);
        }
    }

    public void backButton()
    {
        Application.LoadLevel("modeselection");
    }

    void Update ()
    {
        // The label is refreshed every frame, so a purchase shows at once.
        aasd.text = coins.ToString();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("modeselection");
        }
	}

    void OnGUI()
    {
        if (rightButton == true)
        {
            // OnGUI can run more than once per frame, and each call advances by up to
            // Time.deltaTime * 10. MoveTowards returns the target exactly once it is within reach,
            // so the exact x comparison ends the slide.
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * 10f);
            if (transform.position.x == targetPosition.x)
                rightButton = false;
        }
        if (leftButton == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * 10f);
            if (transform.position.x == targetPosition.x)
                leftButton = false;
        }

        // Example: on a 1920 by 1200 screen, rx and ry are both 1.5, so a rect at x 100 draws at
        // 150.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        // Play and Buy are re-evaluated on every GUI call, so a purchase swaps them as soon as
        // owned changes.
        if (owned[counter] == 1)
        {
            play.SetActive(true);
            play.GetComponent<Button>().interactable = true;
            buy.SetActive(false);
            buy.GetComponent<Button>().interactable = false;
        }

        if (owned[counter] == 0)
        {
            buy.SetActive(true);
            buy.GetComponent<Button>().interactable = true;
            play.SetActive(false);
            play.GetComponent<Button>().interactable = false;
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
            // The price box is drawn only for an unowned car, using the scaled matrix.
            GUI.Box(priceRect, "Price: " + price[counter].ToString() + " dollars", priceRectS);
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
        }
    }
}
