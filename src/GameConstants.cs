/*
 * Holds global game state in static fields; only TotalLevels starts with a set value, 16, and the
 * rest begin at zero or false.
 */
using UnityEngine;

public class GameConstants
{
	/// <summary>
	/// Because these fields are static, their values carry over between scene loads until they are
	/// reassigned or the application restarts.
	/// </summary>
	public static int currentLevel;
	public static bool PlayLevel;
	public static bool TakeToSs;
	public static bool isWatchVideoLevel;
	public static int TotalLevels = 16;
	public static bool takeToMm;
	public static bool gameJustStarted;
	public static bool levelComplete;
	public static bool levelFailed;
	public static int currentRobot;
	public static bool addCoins;
	public static int reasonOfFailure;
	public static bool isShowingWarning;
	public static long gameStartTime;
	public static System.TimeSpan difference;
	public static bool adjustTimer;
	public static bool unlockNextLevel;
	public static int levelFailCount;
	public static int vehicleNo;
}
