/*
 * Draws a pause button and a pause menu with IMGUI, laid out in a 1280x800 space. The pause button
 * toggles pauseCheck and freezes or restores Time.timeScale. While paused, the menu box and the
 * home, replay and resume buttons are drawn, and an ad is requested once per pause until resume
 * re-arms once.
 */
using UnityEngine;

public class pausething : MonoBehaviour {
	
	
	
	public Rect pauseMenu,resume, Replay, pauseHome, pauseButton;
	public GUIStyle pauseHomeS,pauseMenuS, resumeS, ReplayS, pauseButtonS;
	public bool pauseCheck;
	public bool once;

	public float native_width = 1280;
	public float native_height = 800;
	
	// Use this for initialization
	void Start () {
		once = true;
		Time.timeScale = 1;
		pauseCheck = false;}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		
		// Layout rects are authored for 1280x800 and scaled per axis, e.g. 1920x1080 gives rx 1.5
		// and ry 1.35, so the rects stretch when the aspect ratio differs.
		var rx = Screen.width / native_width;
		var ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0),
		                            Quaternion.identity, new Vector3 (rx, ry, 1));
		GUI.depth=0;
		if(GUI.Button(pauseButton,"",pauseButtonS)){
			if (pauseCheck == true) {
				pauseCheck = false;
				Time.timeScale =1;
				
			}
			else if(pauseCheck == false){
				
				pauseCheck = true;
				Time.timeScale =0;
				
			}}
		if(pauseCheck == true)
		{   if(once==true)
		{AdsManager.Instance.ShowUnityAdd();
		 once=false;
		}
			GUI.Box(pauseMenu,"",pauseMenuS);
			
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0),
			                            Quaternion.identity, new Vector3 (rx, ry, 1));
			GUI.depth=0;
			if(GUI.Button(pauseHome,"",pauseHomeS)){
				// timeScale is reset before leaving, since a paused value of 0 would otherwise
				// carry into the loaded scene.
				Time.timeScale=1;
				LevelManager.Load(0);
				
			}
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0),
			                            Quaternion.identity, new Vector3 (rx, ry, 1));
			GUI.depth=0;
			if(GUI.Button(Replay,"",ReplayS))
			{
				LevelManager.Load(Application.loadedLevel);
				Time.timeScale = 1;
			}
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0),
			                            Quaternion.identity, new Vector3 (rx, ry, 1));
			GUI.depth=0;
			if(GUI.Button(resume,"",resumeS)){
				once = true;
				pauseCheck = false;
				Time.timeScale =1;
			}
		}}
}
