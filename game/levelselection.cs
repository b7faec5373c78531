/*
 * Runs the level selection menu. Each levelN button records the chosen level in PlayerPrefs under
 * storeScene and loads the car selection scene through LevelManager, while backLevel and the
 * Escape key return to modeselection. Start shows every ll object and hides the Image of l2 to
 * l10, so only level 1 starts open. Each frame, Update then reads the PlayerPrefs ints level2 to
 * level8 and unlocks or relocks the matching pair.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;


public class levelselection : MonoBehaviour {
	/// <summary>
	/// Each lN/llN pair is kept in opposite states: while llN is active the Image on lN is
	/// disabled, and the reverse once the level is unlocked.
	/// </summary>
	public GameObject l1, l2 ,l3 ,l4 ,l5 ,l6 , l7, l8, l9, l10  ,ll2, ll3, ll4, ll5, ll6, ll7, ll8, ll9, ll10;
	// Use this for initialization
	void Start () {
		ll2.SetActive(true);l2.GetComponent<Image>().enabled=false;
		ll3.SetActive(true);l3.GetComponent<Image>().enabled=false;
		ll4.SetActive(true);l4.GetComponent<Image>().enabled=false;
		ll5.SetActive(true);l5.GetComponent<Image>().enabled=false;
		ll6.SetActive(true);l6.GetComponent<Image>().enabled=false;
		ll7.SetActive(true);l7.GetComponent<Image>().enabled=false;
		ll8.SetActive(true);l8.GetComponent<Image>().enabled=false;
		ll9.SetActive(true);l9.GetComponent<Image>().enabled=false;
		ll10.SetActive(true);l10.GetComponent<Image>().enabled=false;


	}
	
	public void level1()
	{
		// The chosen level reaches the next scene only through storeScene; level 1 stores asd and
		// level N stores asd followed by N-1, e.g. level5 stores asd 4.
		PlayerPrefs.SetString("storeScene","asd");
		LevelManager.Load("car selection");
	}
	public void backLevel()
	{
		Application.LoadLevel("modeselection");
	}
	public void level2()
	{   
		PlayerPrefs.SetString("storeScene","asd 1");
		LevelManager.Load("car selection");
	}
	public void level3()
	{ 
		PlayerPrefs.SetString("storeScene","asd 2");
		LevelManager.Load("car selection");
	}
	public void level4()
	{ 
		PlayerPrefs.SetString("storeScene","asd 3");
		LevelManager.Load("car selection");
	}
	public void level5()
	{ 
		PlayerPrefs.SetString("storeScene","asd 4");
		LevelManager.Load("car selection");
	}
	public void level6()
	{
		PlayerPrefs.SetString("storeScene","asd 5");
		LevelManager.Load("car selection");
	}
	public void level7()
	{
		PlayerPrefs.SetString("storeScene","asd 6");
		LevelManager.Load("car selection");
	}
	public void level8()
	{
		PlayerPrefs.SetString("storeScene","asd 7");
		LevelManager.Load("car selection");
	}


	void Update () {
		// On Android the back button arrives as KeyCode.Escape, so it also leads back to
		// modeselection.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("modeselection");
		}



		// GetInt returns 0 for a missing key, so a level never unlocked stays locked; a stored
		// value other than 0 or 1 changes nothing and leaves the pair as it was.
		if(PlayerPrefs.GetInt("level2")==1) {ll2.SetActive(false);l2.GetComponent<Image>().enabled=true;}else if(PlayerPrefs.GetInt("level2")==0) {ll2.SetActive(true);l2.GetComponent<Image>().enabled=false;}
		if(PlayerPrefs.GetInt("level3")==1) { ll3.SetActive(false);l3.GetComponent<Image>().enabled=true;} else if(PlayerPrefs.GetInt("level3")==0) { ll3.SetActive(true);l3.GetComponent<Image>().enabled=false;}
		if(PlayerPrefs.GetInt("level4")==1) { ll4.SetActive(false);l4.GetComponent<Image>().enabled=true;} else if(PlayerPrefs.GetInt("level4")==0) { ll4.SetActive(true);l4.GetComponent<Image>().enabled=false;}
		if(PlayerPrefs.GetInt("level5")==1) { ll5.SetActive(false);l5.GetComponent<Image>().enabled=true;} else if(PlayerPrefs.GetInt("level5")==0) { ll5.SetActive(true);l5.GetComponent<Image>().enabled=false;}
		if(PlayerPrefs.GetInt("level6")==1) { ll6.SetActive(false);l6.GetComponent<Image>().enabled=true;} else if(PlayerPrefs.GetInt("level6")==0) { ll6.SetActive(true);l6.GetComponent<Image>().enabled=false;}
		if(PlayerPrefs.GetInt("level7")==1) { ll7.SetActive(false);l7.GetComponent<Image>().enabled=true;} else if(PlayerPrefs.GetInt("level7")==0) { ll7.SetActive(true);l7.GetComponent<Image>().enabled=false;}
		if(PlayerPrefs.GetInt("level8")==1) { ll8.SetActive(false);l8.GetComponent<Image>().enabled=true;} else if(PlayerPrefs.GetInt("level8")==0) { ll8.SetActive(true);l8.GetComponent<Image>().enabled=false;}

	}
}
