/*
 * A gaze-driven VR menu with no buttons to press. Each frame it casts a ray up to 10 units from
 * the screen centre along the camera's forward. Holding the gaze on a collider named with "Play"
 * for 3 seconds switches to map selection. Holding it on "Env1" for 3 seconds loads the "DinoRush"
 * level. The field time holds the deadline, with 0 meaning no countdown, and OnGUI draws the
 * remaining seconds once per half of the screen.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MainMenu_VR : MonoBehaviour {
	private float time = 0 ;
	public GameObject menuUI;
	public GameObject MapSelection;
	public GUIStyle textStyle;
	
	public GameObject NotSupported;
	public GameObject message;

	public AudioClip playClickSound;
	
	void Awake () {
	}
	
	void Start () {
	// Keeps the display awake, since gaze input involves no touches.
	Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
	time =0;
	menuUI.SetActive(true);
	MapSelection.SetActive(false);
	message.SetActive(true);
	Input.gyro.enabled = true;
	// Scales the font with the screen, e.g. 1920 pixels wide gives size 38.
	textStyle.fontSize  =  (int)(Screen.width * 0.02f);
	
		// The editor is exempt, so testing without a gyroscope still hides the warning.
		if (SystemInfo.supportsGyroscope == false && (Application.platform != RuntimePlatform.WindowsEditor)) {
			NotSupported.SetActive(true);
		} else {
			NotSupported.SetActive(false);
		}
		
	Invoke ("CloseMessage", 3);
	}
	
	void Update () {
	
		if (Input.GetKeyUp (KeyCode.Escape) ) {
			if(menuUI.active)
			{
				Application.Quit();
			}
		}
		
		RaycastHit hit;
		Vector3 fwd = GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, 0));
		
		if (Physics.Raycast(fwd, transform.forward,out hit, 10) ) {
			if(menuUI.active)
			{
				if(hit.collider.name.Contains("Play") )
				{
					// The deadline is set only when none is running, so continued gazing doesn't
					// push it back. Gazing at t = 5 gives time = 8, and the trigger fires on the
					// first frame after 8.
					if(time == 0)
					{
					time = Time.timeSinceLevelLoad + 3;
					}
				}
				else{
						time=0;
					}
				if(time < Time.timeSinceLevelLoad && time != 0 && hit.collider.name.Contains("Play"))
				{
					AudioSource.PlayClipAtPoint(playClickSound,transform.position);
				menuUI.SetActive(false);
				MapSelection.SetActive(true);
				time=0;
					}
			}
			else if(MapSelection.active)
			{
				if(hit.collider.name.Equals("Env1")) {
					if(time == 0)
					{
					time = Time.timeSinceLevelLoad + 3;
					}
				}
				else{
						time=0;
					}
				if(time < Time.timeSinceLevelLoad && time != 0 && hit.collider.name.Contains("Env1"))
				{
					AudioSource.PlayClipAtPoint(playClickSound,transform.position);
				time=0;
				Application.LoadLevel("DinoRush");
					}
			}
		}else{
				// Looking at nothing cancels any countdown.
				time=0;
			}
	}
	
	void OnGUI()
	{
		// The remaining time is truncated, e.g. time = 8 at t = 5.4 shows 2.
		if(time != 0 && (time - Time.timeSinceLevelLoad >= 0))
		{
		GUI.Label(new Rect(Screen.width * 0.02f,Screen.height * 0.25f,Screen.width,Screen.width),"Button will press in : " + (int)(time - Time.timeSinceLevelLoad),textStyle);
		GUI.Label(new Rect(Screen.width * 0.520f,Screen.height * 0.25f,Screen.width,Screen.width),"Button will press in : " + (int)(time - Time.timeSinceLevelLoad),textStyle);
		
		}
	}
	
	
	
	
	void CloseMessage()
	{
		
		
	message.SetActive(false);
	}
	
	IEnumerable showLoadingLevels()
	{
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(3f);  
	Handheld.StopActivityIndicator();
	}
	
	
}
