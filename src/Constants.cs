/*
 * Holds game-wide settings and state as public static fields that any script reads or writes
 * without an instance. Engine.NewScene does not reset them, so values from one scene or command
 * carry into the next.
 */
using UnityEngine;

public class Constants {

	public static int HINT_COUNT;
	public static bool retryWithPromoTank;
	public static GunData discountedWeaponInfo;
	/// <summary>
	/// Defaults to level 1; Scenes.Level and the set command overwrite it.
	/// </summary>
	public static int Selected_Level = 1;
	public static bool enableControls = true;
	public static bool AttackEnabled = true;
	/// <summary>
	/// FireController and KillEnemyRange search for this tag, and Scenes.Person gives it to every
	/// enemy and civilian.
	/// </summary>
	public static string TANK3D_TAG_ENEMY = "Enemy";
	public static int KeyTutorialLevel = 1;
	public static int pipeTutorialLevel = 2;
	public static int MagicMoveTutoral = 3;
	public static int ladderTutorialLevel = 4;
	public static int bankLevel = 7;
	public static int batLevel = 8;
	public static bool isSuperPressedBtn;
	public static int magicMoveCount;
	public static bool isGunStraight;
	public static bool playerHasGun;
	public static bool is_playerFiring;
	public static bool isInfiringState;
	public static bool isTimerShown;
	public static int gunFireRotateTutorial;
	public static int gunFireTutorial;
	public static bool isBlackScreenTutorial1;
	public static bool isHangingWithObject;
	public static bool isladder;
	public static bool isPipeClimb;
	public static bool isClimbingDown;
	public static bool inTruck;
	public static bool isPlayerSittingOnChair;
	public static bool canStandUp;
	public static bool isPlayerDizzy;
	public static bool PullButtonPressed;
	public static bool PushButtonPressed;
	public static bool InDoorCollider;
	public static int FileCutRemains;
	public static int tutorialIncremental;
	public static bool firsttimedoorunlocked;
	public static bool isTourchUsing;
	public static bool isUsingOtherComponent;
}
