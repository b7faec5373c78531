using UnityEngine;

public class fakeLoading : MonoBehaviour {
	public float timer;
	public bool once;
	// Use this for initialization
	void Start () {
		// This is reset because timeScale carries over between scenes, and a value of 0 would
		// stall the countdown.
		Time.timeScale=1;
		timer =2;
		once=true;
		AdsManager.Instance.ShowAdmobInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		if(once){
			once=false;
		
		}
		timer -= Time.deltaTime;
		if(timer <= 0)
		{
			// This loads the next scene in build order after 2 seconds.
			Application.LoadLevel(Application.loadedLevel+1);
		
		}
	}
}
