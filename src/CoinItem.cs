/*
 * Handles a coin, green coin or cash pickup. In scene 3 it drifts toward the player during defense
 * missions or while the magnet is on. When it touches the player it returns to SmartPool and
 * updates the matching MissionManager counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CoinItem : MonoBehaviour 
{
	public enum NameCoin{
		GOLD_COIN,
		GREEN_COIN,
		CASH
	};
	public NameCoin currentCoinType = NameCoin.GOLD_COIN;

	// Update is called once per frame
	void Update () 
	{

		if (SceneManager.GetActiveScene ().buildIndex == 3) {
			if (MissionManager.missionData.currentMissionType == MissionData.MISSION_TYPE.DEFENSE ||
				Scripts._tommy.magnetCoin) {
				// The coin homes in at 5 units per second.
				transform.position = Vector3.MoveTowards (transform.position, Scripts._tommy.gameObject.transform.position, Time.deltaTime * 5);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == TagManagers.PlayerTag) {
			SmartPool.Despawn (gameObject);
			AudioManager.Instance.AddCoin ();
			if (currentCoinType == NameCoin.GOLD_COIN) {
				MissionManager._coin++;
			}			
		    else if (currentCoinType == NameCoin.CASH) {
				MissionManager._cash++;
			}
			else if (currentCoinType == NameCoin.GREEN_COIN) {
				// Green coins count only when the mission target is green coins.
				if (MissionManager.missionData.targetName == "GREEN_COINS") MissionManager.ProcessTarget("GREEN_COINS");
			}

		}
	}
}
