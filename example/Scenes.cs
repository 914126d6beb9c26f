/*
 * Builds the two test scenes on a cleared engine: a main menu with episode and level panels, and a
 * playable level with a player, enemies, civilians, a door and a patrolling teacher. Each builder
 * creates objects by hand and sets the fields that need particular values. Wire then fills every
 * other empty object reference with new children or components. Finally one frame runs, so Awake,
 * Start and a first Update happen. Wire keeps fields that are already set, which is why some
 * fields are assigned first and some objects are adjusted only after Wire has created them.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Menu()
	{
		Engine.NewScene();
		Wire(new GameObject("SoundManager").AddComponent<SoundManager>());
		Sniper3dEpisodeInfo info = new GameObject("Sniper3dEpisodeInfo").AddComponent<Sniper3dEpisodeInfo>();
		// Two episodes, unlocking at levels 0 and 10.
		info._EpisodeData = new Sniper3dEpisodeInfo.EpisodeData[] { Episode(0, 1), Episode(10, 11) };
		IAPScreenManager iap = new GameObject("IAPScreenManager").AddComponent<IAPScreenManager>();
		new GameObject("EnergyManager").AddComponent<EnergyManager>();
		MainMenuManager menu = new GameObject("MainMenuManager").AddComponent<MainMenuManager>();
		menu.TopBar = Panel("TopBar", true);
		Wire(menu.TopBar.gameObject.AddComponent<TopBarScript>());
		menu.BackButton = Panel("BackButton", false);
		menu.LevelScreenBottomBar = Panel("LevelScreenBottomBar", false);
		menu.MainMenuBottomBar = Panel("MainMenuBottomBar", false);
		menu.LevelsEpisode = Panel("LevelsEpisode", false);
		Sniper3DLevelManager levels = new GameObject("Sniper3DLevelManager").AddComponent<Sniper3DLevelManager>();
		levels._EpisodeInfo = info;
		// There are twelve buttons but only ten levels per episode, so
		// GenerateLevelsPanelForEpisode hides the two spare buttons. Each button gets a Label
		// child with a Text, so that its GetComponentInChildren<Text> finds the label.
		levels.levelButtons = new Button[12];
		for (int i = 0; i < levels.levelButtons.Length; i++)
		{
			levels.levelButtons[i] = Child(menu.LevelsEpisode.gameObject, "LevelButton" + (i + 1)).AddComponent<Button>();
			Child(levels.levelButtons[i].gameObject, "Label").AddComponent<Text>();
		}
		GameModes modes = Panel("GameModes", true).gameObject.AddComponent<GameModes>();
		modes.inAppScreenManager = iap;
		modes.episodes = new EpisodePanelData[info._EpisodeData.Length];
		for (int i = 0; i < modes.episodes.Length; i++)
		{
			// EpiNum counts from zero, while the object name and the title count from one.
			EpisodePanelData episode = Child(modes.gameObject, "Episode" + (i + 1)).AddComponent<EpisodePanelData>();
			episode.EpiNum = i;
			episode.levelsRequiredToUnLock = info._EpisodeData[i].LevelToUnlockEpisode;
			episode.inAppScreenManager = iap;
			episode.episodeinfo = info;
			Wire(episode);
			// ActivePanel exists only once Wire has created it, so this line has to come after
			// Wire.
			episode.ActivePanel.SetActive(false);
			episode.Title.text = "EPISODE " + (i + 1);
			modes.episodes[i] = episode;
		}
		GetMoreEnergyScript energy = Panel("EnergyScreen", false).gameObject.AddComponent<GetMoreEnergyScript>();
		energy.inapp = iap;
		Wire(energy);
		GunBuyStoreTutorial store = new GameObject("GunBuyStoreTutorial").AddComponent<GunBuyStoreTutorial>();
		store.BuyButton = Child(Child(store.gameObject, "BuyPanel"), "BuyButton");
		Wire(store);
		// One frame at 60 frames per second runs Awake, Start and one Update on everything just
		// built.
		Engine.Run(1 / 60f);
	}

	public static void Level(int level)
	{
		Engine.NewScene();
		// Set before any object is built, so scripts that read it in Awake or Start see this level
		// on the first frame.
		Constants.Selected_Level = level;
		GameObject pivot = new GameObject("CameraFollowObject");
		pivot.tag = "CameraPivot";
		GameObject mainCamera = Child(pivot, "Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.transform.localPosition = new Vector3(0, 5, -8);
		GameObject pullPushSound = new GameObject("PullPushSound");
		pullPushSound.tag = "PullPushSound";
		pullPushSound.AddComponent<AudioSource>();
		Wire(new GameObject("Tutorial").AddComponent<tutorialScripts>());
		// Enemies and civilians all carry the Enemy tag and differ only in EnemiesType.isCivilian.
		// The number is the person's z distance from the origin.
		Person("Enemy1", 1, false);
		Person("Enemy2", 25, false);
		Person("Civilian1", 3, true);
		Person("Civilian2", 40, true);
		GameObject door = new GameObject("Door");
		door.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		door.AddComponent<AudioSource>();
		EnemyPetrol teacher = new GameObject("Teacher").AddComponent<EnemyPetrol>();
		// Disabled, so the engine never calls its Update and the teacher stands still until
		// enabled is turned on, for example with "set EnemyPetrol.enabled true".
		teacher.enabled = false;
		teacher.patrolPoints = new Transform[] { new GameObject("PatrolPoint1").transform, new GameObject("PatrolPoint2").transform };
		teacher.patrolPoints[0].position = new Vector3(10, 0, 0);
		teacher.patrolPoints[1].position = new Vector3(10, 0, 10);

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<NavMeshAgent>();
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<CharacterController>();
		player.AddComponent<Rigidbody>();
		AttackAnimationEventReciever receiver = player.AddComponent<AttackAnimationEventReciever>();
		receiver.playerHandComponents = new GameObject[] { Child(player, "FireExtinguisher"), Child(player, "Hose"), Child(player, "Knife"), Child(player, "SuperMoveHand") };
		receiver.playerHandComponents[3].AddComponent<WeaponCollisionCheck>();
		Controller3DExample controller = player.AddComponent<Controller3DExample>();
		controller.weapons = new WeaponCollisionCheck[] { Child(player, "Weapon1").AddComponent<WeaponCollisionCheck>(), Child(player, "Weapon2").AddComponent<WeaponCollisionCheck>() };
		controller.DoorToUnlock = door;
		controller.basketInScene = new GameObject("Basket");
		controller.basketInScene.transform.position = new Vector3(2, 0, 2);
		controller.sinktohide = Child(player, "Sink");
		controller.sinktohide.AddComponent<BoxCollider>().isTrigger = true;
		controller.sinktohide.AddComponent<Rigidbody>().useGravity = false;
		controller.is_sink_in_hand = true;
		controller.CameraFollowObject = pivot.AddComponent<Follow>();
		controller.CameraFollowObject.target = player.transform;
		controller.ClimbDownPoint = new GameObject("ClimbDownPoint").transform;
		controller.camSwitch = Child(player, "CameraSwitch").AddComponent<CameraSwitch>();
		// Assigned before the switch is wired, so Wire keeps this camera and creates only the
		// first-person one.
		controller.camSwitch.thirdPersonCamera = mainCamera;
		Wire(controller.camSwitch);
		// camSwitch is already set, so Wire leaves it alone. Wire makes children for the
		// controller's other empty references, among them playerAnim, HUD, Timer and the buttons
		// used below.
		Wire(controller);
		controller.camSwitch.firstPersonCamera.SetActive(false);
		controller.playerAnim.gameObject.AddComponent<KillEnemyRange>();
		// Moves the timer's text under the Timer object; passing false keeps its local position.
		controller.HUD.timerText.transform.SetParent(controller.Timer.transform, false);
		controller.ClimbDownPoint.position = new Vector3(0, 2, 2);
		controller.ClimbDownPoint.eulerAngles = new Vector3(0, 90, 0);
		foreach (GameObject button in new GameObject[] { controller.ComboButton, controller.PunchButton, controller.SuperMoveButton })
			button.AddComponent<BoxCollider>();
		// The timer, joystick, guns, flames, second weapon, cash and robbery hands start hidden.
		// Wire created each of them, so this has to come after Wire.
		foreach (GameObject hidden in new GameObject[] { controller.Timer, controller.firingJoystick, controller.fireGun, controller.waterGun, controller.fireThrower.flame, controller.waterThrower.flame, controller.weapons[1].gameObject, controller.cash, controller.robberyLeftHand, controller.robberyRightHand })
			hidden.SetActive(false);
		foreach (GameObject hidden in receiver.playerHandComponents)
			hidden.SetActive(false);
		Engine.Run(1 / 60f);
	}

	/// <summary>
	/// Builds a tagged person at (0, 0, distance) with the components that other scripts look up on
	/// it: a NavMeshAgent and an Animator for AIController.freeze, and a HealthController for
	/// damage and kills.
	/// </summary>
	static void Person(string name, float distance, bool civilian)
	{
		GameObject person = new GameObject(name);
		person.tag = "Enemy";
		person.transform.position = new Vector3(0, 0, distance);
		person.AddComponent<NavMeshAgent>();
		person.AddComponent<Animator>();
		person.AddComponent<AIController>();
		person.AddComponent<HealthController>();
		person.AddComponent<EnemiesType>().isCivilian = civilian;
		Child(person, "sightviewSprite");
	}

	/// <summary>
	/// Builds episode data whose ten levels count up from firstLevel. For example, Episode(10, 11)
	/// gives levels 11 to 20 and unlocks at level 10.
	/// </summary>
	static Sniper3dEpisodeInfo.EpisodeData Episode(int levelToUnlock, int firstLevel)
	{
		Sniper3dEpisodeInfo.EpisodeData episode = new Sniper3dEpisodeInfo.EpisodeData();
		episode.LevelToUnlockEpisode = levelToUnlock;
		episode._LevelData = new int[10];
		for (int i = 0; i < episode._LevelData.Length; i++)
			episode._LevelData[i] = firstLevel + i;
		return episode;
	}

	/// <summary>
	/// Makes a tween panel with two positions: index 0 is 2000 units below (hidden) and index 1 is
	/// the origin (shown). The panel is placed at one of them at once, without animating.
	/// </summary>
	static AnimateTweenUsingPositionArray Panel(string name, bool inView)
	{
		AnimateTweenUsingPositionArray panel = new GameObject(name).AddComponent<AnimateTweenUsingPositionArray>();
		panel.positions = new Vector3[] { new Vector3(0, -2000, 0), Vector3.zero };
		panel.transform.localPosition = panel.positions[inView ? 1 : 0];
		return panel;
	}

	/// <summary>
	/// Creates a named child; passing false leaves its local position at zero relative to the
	/// parent.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	/// <summary>
	/// Fills each public instance field of the component that is still null and holds a GameObject
	/// or a non-abstract Component type. For a MonoBehaviour type, a matching script already on the
	/// same object is reused. Otherwise a child named after the field is created, and the field
	/// gets the child, its Transform or a new component of the field's type on it. Newly made
	/// scripts are wired in turn, so nested references fill out recursively. Arrays, fields already
	/// set and other types are skipped.
	/// </summary>
	static void Wire(Component component)
	{
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			if (field.GetValue(component) != null || type.IsAbstract || (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))))
				continue;
			object value = type.IsSubclassOf(typeof(MonoBehaviour)) ? Array.Find(component.gameObject.GetComponents<Component>(), type.IsInstanceOfType) : null;
			if (value == null)
			{
				GameObject child = Child(component.gameObject, field.Name);
				value = type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : child.AddComponent(type);
				if (value is MonoBehaviour)
					Wire((Component)value);
			}
			field.SetValue(component, value);
		}
	}
}
