/*
 * Drives the main menu buttons. Play hides this menu and shows environment selection. Sound
 * toggles the global audio pause and stores the choice under the "sound" preference. The exit-box
 * buttons either quit or restore the menu items. Escape quits at once.
 */
using UnityEngine;
using UnityEngine .UI;


public class MainMenuScript : MonoBehaviour {


	
	public GameObject play;
	public GameObject more;
	public GameObject share;
	public GameObject soundOn;
	public GameObject soundOff;
	public AudioClip Soundclip;
	AudioSource source;
	public GameObject Exit_box;
	public GameObject Env_Select;
	public GameObject title;


	public static int counter = 1; 
	
	// Use this for initialization.
	void Awake () {
		
	}
	
	void Start()
	{	
		Exit_box.SetActive (false);
		// Resets normal time speed so anything time-scaled in the menu runs.
		Time.timeScale = 1;
		source = GetComponent<AudioSource>();
		// Guarantees Sound() has a source to play its clip through.
		if (source == null) source = gameObject.AddComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
				}
	}
	
	public void Play () {
		
		gameObject.SetActive(false);
		Env_Select.SetActive (true);
		AdsManager.Instance.ShowHeyzapp ();
		
		
		
	}
	
	public void Share(){
		SocialNetworks.ShareURL("Gorilla City Rampage", "https://play.google.com/store/apps/details?id=com.jalvolix.gorilla.city.rampage");
	}
	public void More(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
		
	}
	
	public void Sound()
	{
		
		// Any stored value other than 1, including a missing key (GetInt returns 0), takes the
		// else branch, which unpauses audio and stores 1.
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			AudioListener.pause = true;
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			PlayerPrefs.SetInt("sound",0);
			// Writes the choice to disk immediately, so it survives an abrupt quit.
			PlayerPrefs.Save();
		}
		else
		{
			AudioListener.pause = false;
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			source.clip = Soundclip;
			source.Play();
			PlayerPrefs.SetInt("sound",1);
			PlayerPrefs.Save();
		}
		
		
	}
	
	
	public void ExitYes()
	{
		
		Exit_box.SetActive (false);
		Application.Quit ();
		
		
	}
	
	public void ExitNo()
	{
		
		title.SetActive(true);
		Exit_box.SetActive (false);
		play.SetActive(true);
		more.SetActive(true);
		soundOn.SetActive(true);
		
		
	}
	
}
