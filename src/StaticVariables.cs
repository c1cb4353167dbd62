/*
 * Holds game-wide settings, progress counters and customization choices as static fields, so every
 * script reads and writes one shared copy without passing references. Nothing shown here
 * synchronizes access or saves values, and the initializers run once when the class is first used.
 */
using UnityEngine;

public static class StaticVariables 
{
	public static bool	forMobile;	
	public static bool	multiPlayerGame;
	public static bool  introShown = false;
	public static bool  soundVal = true;

	public static int	selectedLevel = 0;		
	public static int	selectedThemeNumber = 0;		
	
	public static int   totalScore = 0;		
	public static int   unlockedLevels = 1;		
	
	/// <summary>
	/// Minus one is the starting value for all three current-item selections, which is outside any
	/// zero-based array index.
	/// </summary>
	public static int	currentJacket = -1;		
	public static int	currenttattoo = -1;		
	public static int	currentglouse = -1;		
	
	public static int   currentPower = 0;	
	public static int   currentNormalEnemyDead = 0;
	public static int   currentFatEnemyDead = 0;

	/// <summary>
	/// Starts null, so indexing it before another script assigns an array throws a
	/// NullReferenceException.
	/// </summary>
	public static levelsData[] _levelsData;

//	playerprefs strings start here
	public static string unlockedStars = "100000";
	public static string unlockedGloues = "2000";
	public static string unlockedStrength = "300";
	public static string unlockedtattoos = "2000";
	public static string unlockedJackets = "2000";
	public static string tutoShown = "0";
	public static string _dailyBonusDaysCount = "0";
	public static string _dailyBonusStrin = "";
	public static string _dailyBonusClaimed = "15-12-2014";
	public static bool isDailyBonusAvaliable = false;
//  playerprefs strings end here


}
