/*
 * Static fields give global access to scene scripts and the audio manager. Initialize has an empty
 * body.
 */
using UnityEngine;

public class Scripts {
	
	public static UIInterfaceScript interfaceScript;
	public static LevelScripts levelScript;
	public static Tommy _tommy;
	public static AudioManager audioManager = null;
	public static void Initialize()
	{
		

	}
}
