/*
 * Tests for the player's actions. Each test loads a level, calls Controller3DExample handlers
 * directly or pushes stick values, lets time pass with Wait, and then checks animator parameters,
 * hand objects, button colliders, sounds and Constants flags. Timed checks often come in pairs
 * placed just before and just after an expected moment, such as 2.9 and 3.1 seconds, so a change
 * that comes early fails as surely as one that comes late. Because the class inherits SceneTest,
 * static state changed by one test is restored before the next.
 */
using UnityEngine;
using Xunit;

public class ActionTests : SceneTest
{
	[Fact]
	public void AttacksHoldTheWalkUntilTheirEnd()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		System.Action[] starts = { player.OnAtackStart, player.OnKickAtackStart, player.OnStabAtackStart, player.OnDownDefenseStart };
		// Starts and ends pair by index, and the stab is closed by OnAtackEnd. attackTypes gives
		// the AttackType each start must set: 0, 1, 5 and 2 in order.
		System.Action[] ends = { player.OnAtackEnd, player.OnKickAtackEnd, player.OnAtackEnd, player.OnDownDefenseEnd };
		int[] attackTypes = { 0, 1, 5, 2 };
		for (int i = 0; i < starts.Length; i++)
		{
			Axes(0, 0, 0, 0);
			Wait(0.1f);
			starts[i]();
			// A half push on the stick while attacking must leave Translate at 0. After the end
			// handler runs, the same push must give Translate 3.
			Axes(0.5f, 0, 0, 0);
			Wait(0.1f);
			Assert.Equal(attackTypes[i], player.playerAnim.GetInteger("AttackType"));
			Assert.True(player.playerAnim.GetBool("Attacking"));
			Assert.Equal(0, player.playerAnim.GetFloat("Translate"));
			ends[i]();
			Wait(0.1f);
			Assert.False(player.playerAnim.GetBool("Attacking"));
			// The three-argument Assert.Equal compares the two floats rounded to 3 decimal places.
			Assert.Equal(3, player.playerAnim.GetFloat("Translate"), 3);
		}
		Assert.True(player.eventReceiver.playerHandComponents[2].activeSelf);
		// With AttackEnabled off, a stab start is expected to be ignored.
		Constants.AttackEnabled = false;
		player.OnStabAtackStart();
		Assert.False(player.isAttacking);
	}

	[Fact]
	public void StranglingKillsTheEnemyInRangeAndNeedsOne()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		HealthController enemy = Find<HealthController>("Enemy1");
		// The strangle acts at once, with no Wait: AttackType becomes 6, Enemy1's health drops to
		// 0 and its deathType is STRANGLED.
		player.OnStrangleAtackStart();
		Assert.Equal(6, player.playerAnim.GetInteger("AttackType"));
		Assert.Equal(0, enemy.health);
		Assert.Equal(KillEnemyRange.STRANGLED, enemy.GetComponent<Animator>().GetInteger("deathType"));
		player.OnStrangleAtackEnd();
		Wait(0.1f);
		// With Enemy1 already dead, a second strangle is expected not to start an attack.
		player.OnStrangleAtackStart();
		Assert.False(player.isAttacking);
	}

	[Fact]
	public void TheSuperMoveEndsAfterASecondAndItsButtonComesBackAfterTen()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		GameObject superMoveHand = player.eventReceiver.playerHandComponents[3];
		player.OnSuperMoveStart();
		Assert.True(superMoveHand.activeSelf);
		// Hand object 3's WeaponCollisionCheck becomes the event receiver's weapon while the move
		// runs.
		Assert.Same(superMoveHand.GetComponent<WeaponCollisionCheck>(), player.eventReceiver.weapon);
		Assert.False(Find<tutorialScripts>("Tutorial").blackScreen.activeSelf);
		// During the move none of the three action buttons has an active collider, so none can be
		// tapped, and the joystick is also off.
		Assert.False(player.ComboButton.GetComponent<BoxCollider>().enabled || player.PunchButton.GetComponent<BoxCollider>().enabled || player.SuperMoveButton.GetComponent<BoxCollider>().enabled);
		Assert.False(player.playerjoystick.enabled);
		Assert.False(player.HandAnim.activeSelf);
		Assert.True(player.superMoveSound.isPlaying);
		Assert.Equal(3, player.playerAnim.GetInteger("AttackType"));
		// At 1.05 seconds, just past one second, the combo and punch buttons are back on while the
		// super move button stays off.
		Wait(1.05f);
		Assert.False(player.isAttacking);
		Assert.True(player.playerjoystick.enabled);
		Assert.True(player.ComboButton.GetComponent<BoxCollider>().enabled && player.PunchButton.GetComponent<BoxCollider>().enabled);
		Assert.False(player.SuperMoveButton.GetComponent<BoxCollider>().enabled);
		// At 1.05 + 9.5 = 10.55 seconds, which is past ten, the super move button's collider is
		// expected to be on again.
		Wait(9.5f);
		Assert.True(player.SuperMoveButton.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void FreezingStopsOnlyTheEnemiesWithinReach()
	{
		Scenes.Level(3);
		Controller3DExample player = Player();
		player.FreezeEnemies();
		Assert.True(player.playerAnim.GetBool("freezeEnemy"));
		Assert.True(Constants.isSuperPressedBtn);
		// At one second the freeze sound plays but Enemy1 is still animated. By 1.4 seconds Enemy1
		// has lost its NavMeshAgent and Animator, Enemy2 keeps both, and magicMoveCount is 1.
		Wait(1);
		Assert.True(player.freezeOund.isPlaying);
		Assert.True(Find<Animator>("Enemy1").enabled);
		Wait(0.4f);
		Assert.False(Find<NavMeshAgent>("Enemy1").enabled || Find<Animator>("Enemy1").enabled);
		Assert.True(Find<NavMeshAgent>("Enemy2").enabled && Find<Animator>("Enemy2").enabled);
		Assert.Equal(1, Constants.magicMoveCount);
	}

	[Fact]
	public void TheFileWorksOnlyInsideTheDoorWithCutsLeft()
	{
		Scenes.Level(6);
		// This first call happens outside the door and is not checked. Being inside the door is
		// still not enough until FileCutRemains is set to 1.
		Player().OnFile();
		Constants.InDoorCollider = true;
		Player().OnFile();
		Assert.False(Player().playerAnim.GetBool("File"));
		Constants.FileCutRemains = 1;
		Player().OnFile();
		Assert.True(Player().playerAnim.GetBool("File"));
	}

	[Fact]
	public void UnlockingTheDoorFreesItGivesTheControlsBackAndSwingsItRound()
	{
		Scenes.Level(1);
		Controller3DExample player = Player();
		Rigidbody door = Find<Rigidbody>("Door");
		// Controls are turned off first so the test can see the unlock turn them back on.
		player.DisableControls();
		player.OnDoorUnlocked();
		// The checks at 2.9 and 3.1 seconds bracket the moment near three seconds when the door's
		// Rigidbody is freed, the sound starts and control returns.
		Wait(2.9f);
		Assert.Equal(RigidbodyConstraints.FreezeAll, door.constraints);
		Assert.False(Constants.enableControls);
		Wait(0.2f);
		Assert.Equal(RigidbodyConstraints.None, door.constraints);
		Assert.True(player.DoorUnLoadSound.isPlaying);
		Assert.True(Constants.enableControls && !player.JamJoystick);
		Assert.Equal(1, Constants.tutorialIncremental);
		// Six more seconds are expected to swing the door to a yaw of about 270 degrees, anywhere
		// from 268 to 272.
		Wait(6);
		Assert.InRange(door.transform.eulerAngles.y, 268, 272);
		// If the yaw is zeroed and stays at zero, nothing is still driving the door after the
		// swing.
		door.transform.eulerAngles = Vector3.zero;
		Wait(0.5f);
		Assert.Equal(0, door.transform.eulerAngles.y);
	}

	[Fact]
	public void TheCameraTurnsBehindThePlayerAndThenLetsGo()
	{
		Scenes.Level(1);
		Controller3DExample player = Player();
		Transform pivot = GameObject.FindGameObjectWithTag("CameraPivot").transform;
		// MoveCamBehindPlayer is a coroutine, so it is started on the player. After eight seconds
		// the pivot should be near 120 degrees, and a pivot reset to zero should stay there.
		player.StartCoroutine(player.MoveCamBehindPlayer());
		Wait(8);
		Assert.InRange(pivot.eulerAngles.y, 119, 121);
		pivot.eulerAngles = Vector3.zero;
		Wait(0.5f);
		Assert.Equal(0, pivot.eulerAngles.y);
	}

	[Fact]
	public void HackingFreesTheJoystickAfterFiveSecondsAndToolsStartTheirAnimations()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		player.StopPlayerAnim();
		player.StartHacking();
		// The checks at 4.9 and 5.1 seconds bracket the five seconds during which hacking keeps
		// the joystick jammed.
		Wait(4.9f);
		Assert.True(player.JamJoystick);
		Wait(0.2f);
		Assert.False(player.JamJoystick);
		player.OnWrench();
		player.HitWithHammer();
		player.HitWithRod();
		// Each bool's name is passed as the failure message, so a failing check names its trigger.
		foreach (string trigger in new string[] { "enterdoorcode", "Wrench", "Hammer", "Rod" })
			Assert.True(player.playerAnim.GetBool(trigger), trigger);
	}

	[Fact]
	public void PullAndPushClearTheirFlagsAndTheSinkIsThrown()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		AudioSource pullSound = Find<AudioSource>("PullPushSound");
		player.OnPull();
		player.OnPush();
		// Both flags are set at once. The pull flag clears by 1.1 seconds and the push flag by 2.1
		// seconds.
		Assert.True(Constants.PullButtonPressed && Constants.PushButtonPressed);
		Assert.True(pullSound.isPlaying);
		Wait(1.1f);
		Assert.False(Constants.PullButtonPressed);
		Assert.True(Constants.PushButtonPressed);
		Wait(1);
		Assert.False(Constants.PushButtonPressed);

		// Ending the sink pull detaches sinktohide from its parent, makes its collider solid,
		// turns on gravity and gives it a speed of 2000, checked to one decimal place.
		player.OnSinkPullEnd();
		Rigidbody sink = player.sinktohide.GetComponent<Rigidbody>();
		Assert.Null(sink.transform.parent);
		Assert.False(player.sinktohide.GetComponent<Collider>().isTrigger);
		Assert.True(sink.useGravity);
		Assert.Equal(2000, sink.velocity.magnitude, 1);
		// With the sound stopped by hand, a pull after the throw must not start the sound again.
		pullSound.Stop();
		player.OnPull();
		Assert.False(pullSound.isPlaying);
	}

	[Fact]
	public void HandItemsTorchAndRobberyHandsComeOutAndGoAway()
	{
		Scenes.Level(7);
		Controller3DExample player = Player();
		GameObject[] hand = player.eventReceiver.playerHandComponents;
		// The extinguisher uses hand object 0, player.temp and its animator bool, and all three
		// are off 0.6 seconds after it stops. The hose, hand object 1, turns on and off with no
		// Wait.
		player.clearFireWithExtinguisher();
		Assert.True(hand[0].activeSelf && player.temp.enabled && player.playerAnim.GetBool("clearFireWithExtinguisher"));
		player.stopFireWithExtinguisher();
		Wait(0.6f);
		Assert.False(hand[0].activeSelf || player.temp.enabled || player.playerAnim.GetBool("clearFireWithExtinguisher"));
		player.clearFireWithHose();
		Assert.True(hand[1].activeSelf && player.playerAnim.GetBool("clearFireWithHose"));
		player.stopFireWithHose();
		Assert.False(hand[1].activeSelf || player.playerAnim.GetBool("clearFireWithHose"));

		// With isTourchUsing set, the torch hides, then comes back with isHoldingTourch set.
		Constants.isTourchUsing = true;
		player.disableTorchModule();
		Assert.False(player.Torch.activeSelf);
		player.enableTorchModule();
		Assert.True(player.Torch.activeSelf && player.playerAnim.GetBool("isHoldingTourch"));

		// The robbery hands bring out the cash and both hands. Hiding them is checked on the cash
		// and the left hand only.
		player.EnableRobberyHand();
		Assert.True(player.cash.activeSelf && player.robberyLeftHand.activeSelf && player.robberyRightHand.activeSelf);
		player.DisableRobberyHand();
		Assert.False(player.cash.activeSelf || player.robberyLeftHand.activeSelf);
	}

	[Fact]
	public void TheBasketIsPickedAndThrownAndThePhonePoseSendsTheTeacherOut()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		player.BasketPick();
		// Picking the basket parents the scene basket under basketInHand and leaves it at world
		// position (2, 0, 2).
		Assert.Same(player.basketInHand.transform, player.basketInScene.transform.parent);
		Assert.Equal(new Vector3(2, 0, 2), player.basketInScene.transform.position);
		player.DisableControls();
		// Controls come back between 1.9 and 2.1 seconds after the throw.
		player.throwBasketFn();
		Wait(1.9f);
		Assert.False(Constants.enableControls);
		Wait(0.2f);
		Assert.True(Constants.enableControls);

		EnemyPetrol teacher = Find<EnemyPetrol>("Teacher");
		// The phone pose disables the teacher's EnemyPetrol. By 2.9 seconds it is back on, and the
		// teacher has moved away from the origin.
		player.PlayerPhonePose();
		Wait(1.9f);
		Assert.False(teacher.enabled);
		Wait(1);
		Assert.True(teacher.enabled);
		Assert.NotEqual(Vector3.zero, teacher.transform.position);
	}

	[Fact]
	public void IdleAnimationsNeverRepeatDanceAndVictory()
	{
		Scenes.Level(6);
		Controller3DExample player = Player();
		// last starts at 0, so the first call must also move away from 0. All 20 calls must each
		// pick a value different from the one before.
		int last = 0;
		for (int i = 0; i < 20; i++)
		{
			player.ChangeIdelAnim();
			Assert.NotEqual(last, player.playerAnim.GetInteger("idleAnim"));
			last = player.playerAnim.GetInteger("idleAnim");
		}
		Wait(0.5f);
		Assert.Equal(0, player.playerAnim.GetInteger("idleAnim"));
		player.ChangeClothDance();
		Assert.True(player.playerAnim.GetBool("ChangeColth"));
		player.StopDance();
		Assert.False(player.playerAnim.GetBool("ChangeColth"));
		player.OnJump();
		Assert.True(player.playerAnim.GetBool("Jump"));
		// After the win animation no enabled camera tagged MainCamera remains, so Camera.main is
		// null, and the first-person camera is active.
		player.WinAnim();
		Assert.Null(Camera.main);
		Assert.True(player.camSwitch.firstPersonCamera.activeSelf);
		Assert.True(player.playerAnim.GetBool("playerVictory"));
	}
}
