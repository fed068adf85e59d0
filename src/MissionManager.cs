/*
 * Holds the active mission and its progress counters in static fields. LoadMissionProgress must
 * run before ProcessTarget, because ProcessTarget reads missionData. ProcessTarget counts target
 * names that match the mission's target. For DESTROY_TARGET missions, reaching the total calls
 * LevelScripts' HelicopterAppear.
 */
using UnityEngine;

public static class MissionManager{

	public static MissionData missionData;
	
	//mission target variable
	public static int targetProgress = 0;
	
	public static int currentMission;
	public static int _coin = 0;
	public static int _cash = 0;
	public static int _zombieKill = 0;
	public static void LoadMissionProgress (int _mission) {
		missionData = new MissionData();
		missionData.LoadMissionByID(_mission);
		//--reset values--
		targetProgress = 0;
		_coin = 0;
		_cash = 0;
		_zombieKill = 0;
	}
	public static void CompleteMission ()
	{
		Object.FindObjectOfType<LevelScripts>().HelicopterAppear();
	}
	public static void FailMission ()
	{
		Scripts.interfaceScript.EndGame();
	}
	public static void ProcessTarget(string targetName)
	{	
		if(!missionData.completed)
		{
			if(targetName == "ZOMBIES")
			{
				_zombieKill++;
			}
		if(missionData.targetName.Equals(targetName))
		{
			targetProgress++;
		}
		
		
		// Equality fires only on the exact hit, for example the 20th of 20. completed is not set
		// here, so later matches keep counting past the total.
		if(targetProgress == missionData.missionTotalTarget)
		{
			if(missionData.currentMissionType == MissionData.MISSION_TYPE.DESTROY_TARGET)
			{
			Debug.Log("OK");
			MissionManager.CompleteMission();
			}
		}
		}
	}
}
