/*
 * Handles the in-game pause, game-over, retry and menu buttons. Game over shows three seconds
 * after the player's ShotAt health reaches zero.
 */
using UnityEngine;
using System.Collections;

public class GameCanvasUI : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject GameOverMenu;
    public GameObject CameraUI;
    public GameObject pause_btn;
    public GameObject Player;
	public ShotAt HealthIndicator;
	public bool Ads = true;
    public static bool isPaused = false;

    // Use this for initialization
    void Start()
    {
        isPaused = false;
		CameraUI.SetActive(false);
        pauseMenu.SetActive(false);
        // timeScale is global, so it is reset here in case a scene is reloaded while paused.
        Time.timeScale = 1;
        Player = GameObject.FindWithTag("Player");
		HealthIndicator = Player.GetComponent<ShotAt>();
		AdsManager.Instance.ShowSmarBannnerAtTop();
    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new coroutine every frame while health is zero or below. The Ads flag limits
        // the interstitial to one show.
        if (HealthIndicator.health <= 0)
        {
			StartCoroutine(GameOver());
        }
    }
	IEnumerator GameOver()
    {
		yield return new WaitForSeconds(3.0f);
		GameOverMenu.SetActive(true);
		CameraUI.SetActive(true);
		if(Ads){
			Ads= false;
			AdsManager.Instance.ShowInterstitial();}
    }
    public void OnPause()
    {
        isPaused = true;
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
        // Deactivating the player stops its scripts until OnResume.
        Player.SetActive(false);

    }

    public void OnResume()
    {
        isPaused = false;
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        Player.SetActive(true);
    }

    public void OnRetry()
    {
		
		Application.LoadLevel("DinoRush");
    }

    public void OnMainMenu()
    {
        // Loads build index 0.
        Application.LoadLevel(0);
    }
}
