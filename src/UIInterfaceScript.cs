/*
 * Drives the in-game UI. It registers itself in Scripts.interfaceScript, pauses when the app goes
 * to the background during play, and routes the back key. It also runs the delayed game-over
 * sequence and handles scene changes. Scene changes always reset Time.timeScale to 1 and
 * SmartPool.gameOver to false before loading. Music is toggled only when the Music preference is
 * 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UIInterfaceScript : MonoBehaviour {

    public GameObject gameOverPanel, pausePanel, gamePlayPanel, helicopter,rateUsPanel;

    public void ShowRateUsPanel() {
        rateUsPanel.SetActive(true);
        gameOverPanel.SetActive (false);

    }

	void Awake()
	{
		Scripts.interfaceScript = this;
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Only pauses while the gameplay panel shows and neither the pause nor the game-over panel
		// is open.
		if (pauseStatus && gamePlayPanel.activeInHierarchy == true && pausePanel.activeInHierarchy == false && gameOverPanel.activeInHierarchy == false) 
		{
			PauseGame ();
		}

	}

    void Update()
    {
        
        // The back key closes the topmost layer first: the more-games view, then the rate-us
        // panel, which brings back game over, then the pause panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (CustomMoreGames.instance.MoreGamesShown)
            {
                CustomMoreGames.instance.CloseAd();
            }
            else if (rateUsPanel.activeInHierarchy == true)
            {
                rateUsPanel.SetActive(false);
                gameOverPanel.SetActive(true);
            }
            else if(pausePanel.activeInHierarchy == true)
            {
                Resume();
            }

        }
    }

	public void EndGame()
	{
		print ("Game end called............................................");
		StartCoroutine (GameOver ());
	}
		
	public void replaytheGame()
	{
		// Scene 3 is the gameplay scene here, scene 2 the level screen and scene 1 home.
		SmartPool.gameOver = false;
		Time.timeScale= 1; 
		AudioManager.Instance.PlayClick();
		SceneManager.LoadScene (3);
		if (PlayerPrefs.GetInt ("Music") == 0) {
			AudioManager.Instance.SetMusicState (true);
		}
	}
		
	// declare this function as an IEnumerator function in order to loop over frames
	IEnumerator GameOver()
	{
		// This flag is set at once, and the panel appears 1.5 seconds later.
		SmartPool.gameOver = true;
		
		// wait 1.5 seconds
		yield return new WaitForSeconds(1.5f);
		// The interstitial is skipped when the no-ads preference is 1.
		if (PlayerPrefs.GetInt ("zombieshootnoads") != 1) {
			GameAdds.instance.admobInterstitial ();
		}
		destroyZom ();
		// show the game over panel
		gameOverPanel.SetActive(true);
	}

	public void destroyZom(){

		// Only active objects tagged Enemy are found and hidden.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");

		foreach (GameObject enemy in enemies) {
			enemy.SetActive (false);
		}

	}

	public void PauseGame()
	{
		AudioManager.Instance.PlayClick();
		AudioManager.Instance.hellicopter.SetActive (false);
		// A timeScale of 0 stops scaled time and physics until Resume sets it back to 1.
		Time.timeScale = 0;
		pausePanel.SetActive(true);
		//also pause music in a game
		if (PlayerPrefs.GetInt ("Music") == 0) {
			AudioManager.Instance.SetMusicState (false);
		}
	}
	
	public void Resume()
	{
		Time.timeScale = 1;
		// The helicopter sound resumes only if the helicopter is active.
		if (helicopter.activeInHierarchy == true) {
			AudioManager.Instance.hellicopter.SetActive (true);
		}
		AudioManager.Instance.PlayClick ();
		pausePanel.SetActive (false);
		//also play music in a game 
		if (PlayerPrefs.GetInt ("Music") == 0) {
			AudioManager.Instance.SetMusicState (true);
		}
	}

	public void levelMethod()
	{
		AudioManager.Instance.hellicopter.SetActive (false);
		SmartPool.gameOver = false;
		AudioManager.Instance.PlayClick ();
		Time.timeScale = 1;
		SceneManager.LoadScene (2);
		if (PlayerPrefs.GetInt ("Music") == 0) {
			AudioManager.Instance.SetMusicState (true);
		}
	}
	
	public void homeMethod()
	{
		AudioManager.Instance.hellicopter.SetActive (false);
		SmartPool.gameOver = false;
		AudioManager.Instance.PlayClick ();
		Time.timeScale = 1;
		SceneManager.LoadScene (1);
	}

	public void StartGame()
	{
		gamePlayPanel.SetActive (true);
	}

    public void exityesbutton()
    {
        CustomMoreGames.instance.ShowMoreGames();
    }
}
