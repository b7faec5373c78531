using UnityEngine;
public class survivalFakeLoadingScript : MonoBehaviour
{
	public float timer;
	public bool once;
	// Use this for initialization
	void Start () {
		timer = 2f;
		// Resets the time scale so the countdown below runs even if the game was left paused or
		// slowed.
		Time.timeScale = 1;
		once = true;
		AdsManager.Instance.ShowAdmobInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		if(once)
		{
			once = false;
		}
		
		timer -= Time.deltaTime;
		if(timer <= 0)
		{		
			Application.LoadLevel("car selection");			
		}
	}
	
}
