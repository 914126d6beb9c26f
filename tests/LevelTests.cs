/*
 * Tests for level start-up and movement driven by the stick and Constants flags. Each test sets
 * stick values with Axes, where the first two arguments are movement and the last two are firing;
 * the values stay set until the next call. The tests then let time pass and check animator values,
 * Rigidbody constraints, active objects and enemy health. When a test loads a second level, the
 * static state it changed carries over unless it calls ResetSavedState, as the thrower test does
 * before each load.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void LevelStartHidesTheFiringJoystickUpToLevelFourAndArmsThePlayer()
	{
		// Setting HINT_COUNT to 3 before loading shows that level start resets it to 0.
		Constants.HINT_COUNT = 3;
		Scenes.Level(4);
		Controller3DExample player = Player();
		// At level 4 the firing joystick and the gun are hidden. Loading level 5 at the end shows
		// the joystick.
		Assert.False(player.firingJoystick.activeSelf);
		Assert.False(player.gun.activeSelf);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(0, Constants.HINT_COUNT);
		// UpdateWeapon(1) moves the receiver's weapon role from weapon 0 to weapon 1, activates it
		// and marks it as the player's.
		Assert.Same(player.weapons[0], player.eventReceiver.weapon);
		player.UpdateWeapon(1);
		Assert.Same(player.weapons[1], player.eventReceiver.weapon);
		Assert.True(player.weapons[1].gameObject.activeSelf && player.weapons[1].isPlayer);

		Scenes.Level(5);
		Assert.True(Player().firingJoystick.activeSelf);
	}

	[Fact]
	public void WalkingFacesTheJoystickThroughTheCameraAndRunsPastTheThreshold()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		// The camera follow object is turned to a yaw of 90 degrees. The stick at (-1, 1) is then
		// expected to face the player at 45 degrees, and a push straight forward at 90 degrees.
		GameObject.Find("CameraFollowObject").transform.eulerAngles = new Vector3(0, 90, 0);
		Axes(-1, 1, 0, 0);
		Wait(0.1f);
		Assert.Equal(45, player.transform.eulerAngles.y, 1);
		// A full diagonal push gives State 1 and Translate 5.9 and enables the camera follow.
		Assert.Equal(1, player.playerAnim.GetInteger("State"));
		Assert.Equal(5.9f, player.playerAnim.GetFloat("Translate"), 3);
		Assert.Equal(Follow.ObjecState.ENABLED, player.CameraFollowObject.State);

		player.footsteps.Play();
		// A push of (0.1, 0.1) counts as standing still: State and Translate fall to 0, the
		// footsteps started by hand stop, and the camera follow is disabled. The player keeps its
		// last facing of 45 degrees.
		Axes(0.1f, 0.1f, 0, 0);
		Wait(0.1f);
		Assert.Equal(45, player.transform.eulerAngles.y, 1);
		Assert.Equal(0, player.playerAnim.GetInteger("State"));
		Assert.Equal(0, player.playerAnim.GetFloat("Translate"));
		Assert.False(player.footsteps.isPlaying);
		Assert.Equal(Follow.ObjecState.DISABLED, player.CameraFollowObject.State);

		// A half push forward gives Translate 3 but leaves State at 0.
		Axes(0, 0.5f, 0, 0);
		Wait(0.1f);
		Assert.Equal(90, player.transform.eulerAngles.y, 1);
		Assert.Equal(3, player.playerAnim.GetFloat("Translate"), 3);
		Assert.Equal(0, player.playerAnim.GetInteger("State"));
	}

	[Fact]
	public void AStrongPushStandsThePlayerUpAndATruckTakesItsOwnSpeed()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		Constants.isPlayerSittingOnChair = true;
		Constants.canStandUp = true;
		// While seated with standing allowed, a half push leaves the player sitting. Only a full
		// push of (0, 1) stands it up.
		Axes(0, 0.5f, 0, 0);
		Wait(0.1f);
		Assert.False(player.JamJoystick);
		Axes(0, 1, 0, 0);
		Wait(0.1f);
		Assert.True(player.JamJoystick);
		Assert.True(player.playerAnim.GetBool("PlayerStandUp"));
		// Standing jams the joystick. By 1.6 seconds the joystick is free again and the sitting
		// flag is cleared.
		Wait(1.5f);
		Assert.False(player.JamJoystick);
		Assert.False(Constants.isPlayerSittingOnChair);

		// In the truck, with the stick still at (0, 1), the walk goes to walkInTruck, which reads
		// 6. Translate, which the test set to 0, stays at 0.
		Constants.inTruck = true;
		player.playerAnim.SetFloat("Translate", 0);
		Wait(0.1f);
		Assert.Equal(6, player.playerAnim.GetFloat("walkInTruck"), 3);
		Assert.Equal(0, player.playerAnim.GetFloat("Translate"));
	}

	[Fact]
	public void FiringShowsTheGunAndShootsTheNearestEnemyAtItsRateUntilReleased()
	{
		Scenes.Level(7);
		Controller3DExample player = Player();
		HealthController nearest = Find<HealthController>("Enemy1");
		// A full upward firing push shows the gun and sets fire within 0.1 seconds. The bat stays
		// out, the spear button hides, and no damage is done yet.
		Axes(0, 0, 0, 1);
		Wait(0.1f);
		Assert.True(player.gun.activeSelf);
		Assert.True(player.playerAnim.GetBool("fire"));
		Assert.False(player.spearButton.activeSelf);
		Assert.True(player.bat.activeSelf);
		Assert.Equal(100, nearest.health);
		// Firing also starts the timer at "60", gives Civilian1 an alert of 1 or 2 with its sight
		// sprite hidden, and leaves Enemy1's civilianAlert at 0.
		Assert.True(player.Timer.activeSelf);
		Assert.Equal("60", player.HUD.timerText.text);
		Assert.InRange(Find<Animator>("Civilian1").GetInteger("civilianAlert"), 1, 2);
		Assert.False(GameObject.Find("Civilian1").transform.FindChild("sightviewSprite").gameObject.activeSelf);
		Assert.Equal(0, Find<Animator>("Enemy1").GetInteger("civilianAlert"));

		// One more second takes only the nearest enemy, Enemy1, from 100 to 50 health. Enemy2
		// stays at 100 and the timer reads "59".
		Wait(1);
		Assert.Equal(50, nearest.health);
		Assert.Equal(100, Find<HealthController>("Enemy2").health);
		Assert.True(player.fireController.shotSound.isPlaying);
		Assert.Equal("59", player.HUD.timerText.text);

		// Releasing the stick hides the gun and clears fire, and a further second deals no more
		// damage.
		Axes(0, 0, 0, 0);
		Wait(1);
		Assert.False(player.gun.activeSelf);
		Assert.False(player.playerAnim.GetBool("fire"));
		Assert.Equal(50, nearest.health);
	}

	[Fact]
	public void ThrowersGoByLevelAndStopOnReleaseOrWhenTheControlsGoOff()
	{
		// Levels 11 to 20 are expected to use the water gun and thrower, and every other level the
		// fire pair. Levels 11 and 20 check the two edges of the water range; 10 and 21 check the
		// levels just outside it.
		foreach (int level in new int[] { 11, 20, 21, 10 })
		{
			// Each load starts from the saved static state, because the constructor's reset ran
			// only once, before the loop.
			ResetSavedState();
			Scenes.Level(level);
			// Firing the thrower hides the bat and leaves Enemy1 at full health. Releasing the
			// stick puts out both flames within 0.1 seconds.
			Player().hasFireThrower = true;
			Axes(0, 0, 1, 0);
			Wait(0.6f);
			Assert.Equal(level < 11 || level > 20, Player().fireGun.activeSelf);
			Assert.Equal(level > 10 && level < 21, Player().waterGun.activeSelf);
			Assert.Equal(level < 11 || level > 20, Player().fireThrower.flame.activeSelf);
			Assert.Equal(level > 10 && level < 21, Player().waterThrower.flame.activeSelf);
			Assert.False(Player().bat.activeSelf);
			Assert.Equal(100, Find<HealthController>("Enemy1").health);
			Axes(0, 0, 0, 0);
			Wait(0.1f);
			Assert.False(Player().fireThrower.flame.activeSelf || Player().waterThrower.flame.activeSelf);
		}
		// Level 10 is still loaded after the loop. Turning controls off while firing must put out
		// the flame, bring back the bat and clear is_playerFiring.
		Axes(0, 0, 1, 0);
		Wait(0.1f);
		Constants.enableControls = false;
		Wait(0.1f);
		Assert.False(Player().fireThrower.flame.activeSelf);
		Assert.True(Player().bat.activeSelf);
		Assert.False(Constants.is_playerFiring);
	}

	[Fact]
	public void LaddersAndPipesClimbWithTheVerticalAxis()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		Rigidbody body = player.GetComponent<Rigidbody>();
		// On a ladder, a half push up gives MoveWithLadder 3 with only rotation frozen. Letting go
		// sets it to 0 and freezes everything except vertical position.
		Constants.isHangingWithObject = true;
		Constants.isladder = true;
		Axes(0, 0.5f, 0, 0);
		Wait(0.1f);
		Assert.Equal(3, player.playerAnim.GetFloat("MoveWithLadder"), 3);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
		Axes(0, 0, 0, 0);
		Wait(0.1f);
		Assert.Equal(0, player.playerAnim.GetFloat("MoveWithLadder"));
		Assert.Equal(RigidbodyConstraints.FreezeAll & ~RigidbodyConstraints.FreezePositionY, body.constraints);

		// On a pipe, a half push down gives MoveWithPipes -3. Letting go freezes every axis,
		// vertical position included, unlike on the ladder.
		Constants.isladder = false;
		Constants.isPipeClimb = true;
		Axes(0, -0.5f, 0, 0);
		Wait(0.1f);
		Assert.Equal(-3, player.playerAnim.GetFloat("MoveWithPipes"), 3);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
		Axes(0, 0, 0, 0);
		Wait(0.1f);
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
	}

	[Fact]
	public void ClimbTutorialsKeepThePlayerFromClimbingOutOfStep()
	{
		Scenes.Level(4);
		Constants.isHangingWithObject = true;
		Constants.isladder = true;
		// On level 4, a downward push on the ladder is expected to give no movement.
		Axes(0, -0.5f, 0, 0);
		Wait(0.1f);
		Assert.Equal(0, Player().playerAnim.GetFloat("MoveWithLadder"));

		Scenes.Level(2);
		Constants.isladder = false;
		Constants.isPipeClimb = true;
		// On level 2, climbStep 2 blocks the pipe climb and freezes the body, and step 1 allows
		// the climb. Once the CLIMB_TUTORIAL pref is 1, step 2 no longer blocks.
		tutorialScripts.climbStep = 2;
		Axes(0, 0.5f, 0, 0);
		Wait(0.1f);
		Assert.Equal(0, Player().playerAnim.GetFloat("MoveWithPipes"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, Player().GetComponent<Rigidbody>().constraints);
		tutorialScripts.climbStep = 1;
		Wait(0.1f);
		Assert.Equal(3, Player().playerAnim.GetFloat("MoveWithPipes"), 3);
		tutorialScripts.climbStep = 2;
		PlayerPrefs.SetInt("CLIMB_TUTORIAL", 1);
		Wait(0.1f);
		Assert.Equal(3, Player().playerAnim.GetFloat("MoveWithPipes"), 3);
	}

	[Fact]
	public void ClimbingOverLiftsTurnsAndMovesThePlayerToTheClimbDownPoint()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		// During the climb the NavMeshAgent and the joystick are off. At 3 seconds the player is
		// at height 0.5. By 4.7 seconds it stands at ClimbDownPoint facing 90 degrees, with the
		// agent and joystick back on.
		player.OnClimb();
		Assert.True(player.playerAnim.GetBool("Climb"));
		Assert.False(player.GetComponent<NavMeshAgent>().enabled);
		Assert.False(player.playerjoystick.enabled);
		Wait(3);
		Assert.Equal(0.5f, player.transform.position.y, 3);
		Wait(1.7f);
		Assert.Equal(player.ClimbDownPoint.position, player.transform.position);
		Assert.Equal(90, player.transform.eulerAngles.y, 1);
		Assert.True(player.GetComponent<NavMeshAgent>().enabled);
		Assert.True(player.playerjoystick.enabled);
	}
}
