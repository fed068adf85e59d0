/*
 * Ends a mission by helicopter pickup. Start reads the unlocked and current level, turns on the
 * helicopter sound and disables CameraMove. Every frame it tests for the player near pickUpPoint.
 * The first hit marks the mission complete, hides the player, saves the mission flag, triggers the
 * Leave animation and may unlock the next level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Helicopter : MonoBehaviour 
{
	public Transform pickUpPoint;
	private int layerPlayer;
	private bool hasPickUp;
    public GameObject bomb;
    public int bombTotal;
	public int currentLevel;
	public int playingLevel;

	void Start ()
	{
		currentLevel = PlayerPrefs.GetInt ("UnlockLevels");
		playingLevel = PlayerPrefs.GetInt ("CurrentLevel");
		layerPlayer = LayerMask.GetMask ("BodyPlayer");
		hasPickUp = false;
		AudioManager.Instance.hellicopter.SetActive (true);
		Camera.main.GetComponent<CameraMove>().enabled= false;
		
	}

	// Update is called once per frame
	void Update () 
	{
		PickUpPlayer ();
	}

	void PickUpPlayer ()
	{
		// With zero direction and distance, the cast is an overlap test of radius 0.5 on the
		// BodyPlayer layer.
		RaycastHit2D[] hits = Physics2D.CircleCastAll (pickUpPoint.position, 0.5f, Vector2.zero, 0.0f, layerPlayer);
		// hasPickUp makes the completion steps run only once.
		if (hits.Length > 0 && hasPickUp == false) {
			hasPickUp = true;
			MissionManager.missionData.completed = true;
			Scripts._tommy.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("Mission"+MissionManager.missionData.missionIndex, 1);
			GetComponent<Animator> ().SetBool ("Leave", true);
			checkNewLevelUnlocked ();
		}

	}
    public void GenBomb()
    {
		for (int i = 0; i < bombTotal ; i++)
        {
            // Bombs scatter up to 8 units left or right of the pickup point and up to 8 units
            // below it.
            float x = Random.Range(-8.0f, 8.0f) + pickUpPoint.position.x;
            float y = -Random.Range(0.0f, 8.0f) + pickUpPoint.position.y;
            SmartPool.Spawn(bomb, new Vector2(x, y), bomb.transform.rotation);
        }
    }

	public void ShowMissionComplete()
	{
		Scripts.interfaceScript.EndGame();
	}

	public void checkNewLevelUnlocked()
	{
		// The next level is unlocked only when the level being played is the highest one unlocked.
		if (currentLevel == playingLevel) {
			PlayerPrefs.SetInt ("UnlockLevels", currentLevel + 1);
		}
	}
}
