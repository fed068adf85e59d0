/*
 * Describes one mission: its type, the count needed to finish it, its target name, its texts and
 * its bonuses. LoadMissionByID fills every field from a fixed table of twenty missions keyed 1 to
 * 20. In every case, missionTotalTarget holds the goal. timeToKeepLife is nonzero only for
 * KEEP_TIME missions, where it equals that goal. distanceRunForMission and both bonuses are zero
 * throughout. The instance is plain serializable data and holds no progress. MissionManager keeps
 * the progress separately and compares it with missionTotalTarget.
 */
using UnityEngine;

[System.Serializable]
public class MissionData {

	/// <summary>
	/// KEEP_TIME is the first member and therefore the default value, so a new instance reads as
	/// KEEP_TIME until a case sets the type.
	/// </summary>
	public enum MISSION_TYPE{
		KEEP_TIME,
		RUN_DISTANCE,
		DESTROY_TARGET,
		DEFENSE
	};
	/// <summary>
	/// MissionManager.ProcessTarget completes a mission by count only when this is DESTROY_TARGET.
	/// </summary>
	public MISSION_TYPE currentMissionType;
	/// <summary>
	/// Set to 60, 100 or 200 in the KEEP_TIME cases, always matching missionTotalTarget; zero in
	/// all other cases.
	/// </summary>
	public int timeToKeepLife;
	/// <summary>
	/// MissionManager.ProcessTarget compares its progress counter with this value by exact
	/// equality.
	/// </summary>
	public int missionTotalTarget;	
	public int distanceRunForMission;
	/// <summary>
	/// Compared with Equals against the names passed to ProcessTarget, so spelling and case must
	/// match exactly; KEEP_TIME and DEFENSE missions use "CLOCK" and RUN_DISTANCE missions use
	/// "FLAG".
	/// </summary>
	public string targetName;
	public string shortDescription;
	public string longDescriptsion;
	/// <summary>
	/// Every case resets this to false; ProcessTarget ignores all targets while it is true.
	/// </summary>
	public bool completed;
	public int coinBonus;
	public int cashBonus;
	    
	/// <summary>
	/// LoadMissionByID overwrites this before the switch, so even an unknown ID is recorded here.
	/// </summary>
	public int missionIndex = 1;
	public MissionData ()
	{
	}
	
	
	
	public void LoadMissionByID(int _missionIndex)
	{
		missionIndex = _missionIndex;
		// The switch has no default, so an ID outside 1 to 20 leaves every other field as it was,
		// which is null or zero on a fresh instance.
		switch(_missionIndex)
		{
		// The zombie-kill missions are cases 1, 7 and 13, with goals of 20, 50 and 100.
		case 1:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget = 20;
		distanceRunForMission = 0;
		targetName = "ZOMBIES";
		completed = false;
		shortDescription = "Kill 20 zombies";
		longDescriptsion = "This is your first challenge for the long war. Kill 20 zombies";
		coinBonus = 0;
		cashBonus = 0;		
		break;
		// KEEP_TIME missions are cases 2, 8 and 14, and their goal rises from 60 to 100 to 200.
		case 2:
		currentMissionType = MISSION_TYPE.KEEP_TIME;
		timeToKeepLife = 60;
		missionTotalTarget = 60;
		distanceRunForMission = 0;
		targetName = "CLOCK";
		completed = false;
		shortDescription = "Clear the streets";
		longDescriptsion = "You will be there in a few minutes. Just don't get eaten";
		coinBonus = 0;
		cashBonus = 0;
		break;
		// DEFENSE missions are cases 3, 11 and 17, with goals of 100, 200 and 300.
		case 3:
		currentMissionType = MISSION_TYPE.DEFENSE;
		timeToKeepLife = 0;
		missionTotalTarget = 100;
		distanceRunForMission = 0;
		targetName = "CLOCK";
		completed = false;
		shortDescription = "Let no zombie pass through the bridge";
		longDescriptsion = "This is the only way zombies can get into our base. You will be right there";
		coinBonus = 0;
		cashBonus = 0;
		break;
		// RUN_DISTANCE missions are cases 4, 10, 16 and 20, with goals of 150, 300, 350 and 500.
		// distanceRunForMission stays 0, so the distance is held only in missionTotalTarget.
		case 4:
		currentMissionType = MISSION_TYPE.RUN_DISTANCE;
		timeToKeepLife = 0;
		missionTotalTarget =150;
		distanceRunForMission = 0;
		targetName = "FLAG";
		completed = false;
		shortDescription = "Find a way out";
		longDescriptsion = "Zombies are going to be very crowded. Find a way and leave now";
		coinBonus = 0;
		cashBonus = 0;
		break;
		// "GAS_BOXES" missions are cases 5 and 15, needing 2 and 3 matches.
		case 5:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget = 2;
		distanceRunForMission = 0;
		targetName = "GAS_BOXES";
		completed = false;
		shortDescription = "Find and destroy 2 gas tanks";
		longDescriptsion = "Search Gas tanks and destroy them to complete the mission";
		coinBonus = 0;
		cashBonus = 0;		
		break;
		// With a goal of 1, the first ProcessTarget("BOSS") call makes progress equal the total
		// and completes the mission.
		case 6:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget = 1;
		distanceRunForMission = 0;
		targetName = "BOSS";
		completed = false;
		shortDescription = "Kill 1 Boss Zombie";
		longDescriptsion = "Huge zombie is keeping you out of the city. You must to kill him";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 7:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget = 50;
		distanceRunForMission = 0;
		targetName = "ZOMBIES";
		completed = false;
		shortDescription = "Kill 50 zombies";
		longDescriptsion = "Kill 50 zombies to complete the challenge";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 8:
		currentMissionType = MISSION_TYPE.KEEP_TIME;
		timeToKeepLife = 100;
		missionTotalTarget = 100;
		distanceRunForMission = 0;
		targetName = "CLOCK";
		completed = false;
		shortDescription = "Clear the streets";
		longDescriptsion = "You will be there in a few minutes. Just don't get eaten";
		coinBonus = 0;
		cashBonus = 0;
		break;
		// Progress here counts "GREEN_COINS" names, and two matches finish the mission; case 18
		// uses the same name with a goal of 3.
		case 9:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget =2;
		distanceRunForMission = 0;
		targetName = "GREEN_COINS";
		completed = false;
		shortDescription = "Destroy 2 arcade box and collect the coins";
		longDescriptsion = "You need to complete mission .Let's find arcade box and destroy them";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 10:
		currentMissionType = MISSION_TYPE.RUN_DISTANCE;
		timeToKeepLife = 0;
		missionTotalTarget =300;
		distanceRunForMission = 0;
		targetName = "FLAG";
		completed = false;
		shortDescription = "Find a way out";
		longDescriptsion = "zombies are going to be very crowded. Find a way and leave now";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 11:
		currentMissionType = MISSION_TYPE.DEFENSE;
		timeToKeepLife = 0;
		missionTotalTarget = 200;
		distanceRunForMission = 0;
		targetName = "CLOCK";
		completed = false;
		shortDescription = "Let no zombies pass through the bridge";
		longDescriptsion = "This is the only way zombies can get into our base. You will be right there";
		coinBonus = 0;
		cashBonus = 0;
		break;
		// "GREEN_BOXS" must be passed with exactly this spelling for a match to count; case 19
		// reuses it with a goal of 8.
		case 12:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget =5;
		distanceRunForMission = 0;
		targetName = "GREEN_BOXS";
		completed = false;
		shortDescription = " Find and destroy 5 fuel tanks ";
		longDescriptsion = "Search fuel tanks and destroy them to complete the mission";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 13:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget =100;
		distanceRunForMission = 0;
		targetName = "ZOMBIES";
		completed = false;
		shortDescription = "Kill 100 zombies";
		longDescriptsion = "Kill 100 zombies to complete the challenge";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 14:
		currentMissionType = MISSION_TYPE.KEEP_TIME;
		timeToKeepLife = 200;
		missionTotalTarget = 200;
		distanceRunForMission = 0;
		targetName = "CLOCK";
		completed = false;
		shortDescription = "Clear the streets";
		longDescriptsion = "You will be there in a few minutes. Just don't get eaten";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 15:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget =3;
		distanceRunForMission = 0;
		targetName = "GAS_BOXES";
		completed = false;
		shortDescription = "Find and destroy 3 gas tanks";
		longDescriptsion = "Search Gas tanks and destroy them to complete the mission";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 16:
		currentMissionType = MISSION_TYPE.RUN_DISTANCE;
		timeToKeepLife = 0;
		missionTotalTarget =350 ;
		distanceRunForMission = 0;
		targetName = "FLAG";
		completed = false;
		shortDescription = "Find a way out";
		longDescriptsion = "Zombies are going to be very crowded. Find a way and leave now";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 17:
		currentMissionType = MISSION_TYPE.DEFENSE;
		timeToKeepLife = 0;
		missionTotalTarget = 300;
		distanceRunForMission = 0;
		targetName = "CLOCK";
		completed = false;
		shortDescription = "Let no zombies pass through the bridge";
		longDescriptsion = "This is the only way zombies can get into our base. You will be right there";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 18:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget =3;
		distanceRunForMission = 0;
		targetName = "GREEN_COINS";
		completed = false;
		shortDescription = "Destroy 3 arcade box and collect the coins";
		longDescriptsion = "You need to complete mission .Let's find arcade box and destroy them";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 19:
		currentMissionType = MISSION_TYPE.DESTROY_TARGET;
		timeToKeepLife = 0;
		missionTotalTarget =8;
		distanceRunForMission = 0;
		targetName = "GREEN_BOXS";
		completed = false;
		shortDescription = " Find and destroy 8 fuel tanks ";
		longDescriptsion = "Search fuel tanks and destroy them to complete the mission";
		coinBonus = 0;
		cashBonus = 0;
		break;
		case 20:
		currentMissionType = MISSION_TYPE.RUN_DISTANCE;
		timeToKeepLife = 0;
		missionTotalTarget =500 ;
		distanceRunForMission = 0;
		targetName = "FLAG";
		completed = false;
		shortDescription = "Find a way out";
		longDescriptsion = "Zombies are going to be very crowded. Find a way and leave now";
		coinBonus = 0;
		cashBonus = 0;
		break;
		}
	}
	
}
