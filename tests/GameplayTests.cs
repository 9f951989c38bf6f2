/*
 * Runs xUnit checks of the gameplay scripts against objects built by hand, with each engine call
 * sent through GameObject.SendMessage and each wait passed by Time.Advance. The constructor builds
 * a fresh handler with two levels and a hidden fail dialog, plus a train collider and a terrain
 * collider. Static helpers build the objects each script needs before a test drives it. The
 * scripts and the engine keep static state, such as Gameplay_Script_Handler.gsh, the list of
 * created objects and the clock, so the tests pick object names that later lookups can tell apart.
 */
using UnityEngine;
using UnityEngine.UI;
using GallaDex.TrackAndTrainFramework;
using Xunit;

// The scripts share static state (gsh, the scene's objects, the clock, the saved-track folder).
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor runs before every one, while
/// objects from earlier tests stay in GameObject's static list.
/// </summary>
public class GameplayTests {

	Gameplay_Script_Handler handler;
	Collider train, terrain;

	public GameplayTests(){
		GameObject handlerObject = new GameObject ("GameplayHandler");
		handler = handlerObject.AddComponent<Gameplay_Script_Handler> ();
		handler.totalLevels = new GameObject[] { level ("Level0"), level ("Level1") };
		handler.levelFail_Dialog = new GameObject ("LevelFailDialog");
		handler.levelFail_Dialog.SetActive (false);
		// Set before Awake so that selectedLevel_Prefs becomes 1, the level whose child 3 the
		// comet test expects to be shown.
		GameConstants.currentLevel = 1;
		handlerObject.SendMessage ("Awake");
		GameObject trainObject = new GameObject ("Train");
		trainObject.tag = "Player";
		trainObject.AddComponent<SplineWalker> ();
		train = trainObject.AddComponent<Collider> ();
		terrain = new GameObject ("Terrain").AddComponent<Collider> ();
		terrain.gameObject.tag = "Terren";
	}

	static GameObject level(string name){
		GameObject level = new GameObject (name);
		// Four hidden children, so index 3 exists and starts inactive.
		for (int i = 0; i < 4; i++) {
			GameObject child = new GameObject (name + "Part" + i);
			child.SetActive (false);
			child.transform.SetParent (level.transform);
		}
		return level;
	}

	static CarHealthExtension car(float healthLeft){
		CarHealthExtension health = new GameObject ("Car").AddComponent<CarHealthExtension> ();
		// 120 keeps the fill easy to trace: a health of 60 gives 60/120 = 0.5.
		health.totalHealth = 120;
		health.healthLeft = healthLeft;
		health.playerSliderHealth = new GameObject ("HealthBar").AddComponent<Image> ();
		health.fires = new GameObject ("Fires");
		health.gameObject.SendMessage ("OnEnable");
		return health;
	}

	[Fact]
	public void CarHealth_FillsOnEnableAndDamageLowersIt(){
		CarHealthExtension health = car (60);
		Assert.Equal (0.5f, health.playerSliderHealth.fillAmount);
		// 30 damage leaves 30, so the fill is 30/120 = 0.25, and 30 is still above the level at
		// which the fires show.
		health.applyDamage (30);
		Assert.Equal (30, health.healthLeft);
		Assert.Equal (0.25f, health.playerSliderHealth.fillAmount);
		Assert.False (health.fires.activeSelf);
		Assert.False (handler.levelFail_Dialog.activeSelf);
	}

	[Fact]
	public void CarHealth_FiresAt15AndFailDialogAtZeroOnEveryHit(){
		// From 16, one hit leaves 15 and the fires show; 14 more leave 1 with no dialog; one more
		// reaches 0 and the dialog shows.
		CarHealthExtension health = car (16);
		health.applyDamage (1);
		Assert.True (health.fires.activeSelf);
		Assert.False (handler.levelFail_Dialog.activeSelf);
		health.applyDamage (14);
		Assert.False (handler.levelFail_Dialog.activeSelf);
		health.applyDamage (1);
		Assert.True (handler.levelFail_Dialog.activeSelf);
		Assert.True (GameConstants.levelFailed);
		// Hidden by hand so that the next asserts show a further hit brings the dialog back, not
		// only the hit that crossed 0.
		handler.levelFail_Dialog.SetActive (false);
		health.applyDamage (5);
		Assert.True (handler.levelFail_Dialog.activeSelf);
		// The Image setter clamps the fill to 0..1, so a ratio at or below 0 reads as 0.
		Assert.Equal (0, health.playerSliderHealth.fillAmount);
	}

	[Fact]
	public void CargoFall_TerrenShowsDialogOnHandlersNextUpdate(){
		GameObject trigger = new GameObject ("CargoFallTrigger");
		trigger.AddComponent<CargoFallTriggerScript> ().gph = handler;
		// Entering with the terrain only raises level_fail_test; the dialog waits for the
		// handler's Update, which clears the flag.
		trigger.SendMessage ("OnTriggerEnter", terrain);
		Assert.False (handler.levelFail_Dialog.activeSelf);
		handler.gameObject.SendMessage ("Update");
		Assert.True (handler.levelFail_Dialog.activeSelf);
		Assert.False (handler.level_fail_test);
	}

	static CheckpostTrigger checkpost(){
		CheckpostTrigger checkpost = new GameObject ("Checkpost").AddComponent<CheckpostTrigger> ();
		checkpost.CheckpostTriger = new GameObject ("Gate");
		checkpost.CheckpostTriger.AddComponent<Animation> ();
		// Start is sent before any trigger call, as the engine orders them.
		checkpost.gameObject.SendMessage ("Start");
		return checkpost;
	}

	[Fact]
	public void Checkpost_OpensOnPlayerEnterAndClosesOnExit(){
		CheckpostTrigger trigger = checkpost ();
		Animation gate = trigger.CheckpostTriger.GetComponent<Animation> ();
		trigger.gameObject.SendMessage ("OnTriggerEnter", train);
		Assert.True (gate.IsPlaying ("CheckpostAnim"));
		trigger.gameObject.SendMessage ("OnTriggerExit", train);
		// The close clip is spelled "Chekpost" as the script plays it; Play replaces the earlier
		// clip, so only this one reads as playing.
		Assert.True (gate.IsPlaying ("ChekpostCloseAnim"));
	}

	[Fact]
	public void Comet_ShowsChild3OfSelectedLevel(){
		GameObject comet = new GameObject ("Comet");
		comet.AddComponent<CometEventHandler> ();
		comet.SendMessage ("OnTriggerEnter", train);
		// Only child 3 of the selected level shows; child 2 and level 0 stay hidden.
		Assert.True (handler.totalLevels[1].transform.GetChild (3).gameObject.activeSelf);
		Assert.False (handler.totalLevels[1].transform.GetChild (2).gameObject.activeSelf);
		Assert.False (handler.totalLevels[0].transform.GetChild (3).gameObject.activeSelf);
	}

	[Fact]
	public void OtherTagsAndCollidersDoNothing(){
		GameObject cargo = new GameObject ("CargoFallTrigger");
		cargo.AddComponent<CargoFallTriggerScript> ().gph = handler;
		// Each script here gets a collider it does not answer to: the cargo trigger gets the
		// train, and the others get the terrain.
		cargo.SendMessage ("OnTriggerEnter", train);
		handler.gameObject.SendMessage ("Update");
		Assert.False (handler.levelFail_Dialog.activeSelf);

		CheckpostTrigger trigger = checkpost ();
		Animation gate = trigger.CheckpostTriger.GetComponent<Animation> ();
		trigger.gameObject.SendMessage ("OnTriggerEnter", terrain);
		Assert.False (gate.IsPlaying ("CheckpostAnim"));

		GameObject comet = new GameObject ("Comet");
		comet.AddComponent<CometEventHandler> ();
		comet.SendMessage ("OnTriggerEnter", terrain);
		Assert.False (handler.totalLevels[1].transform.GetChild (3).gameObject.activeSelf);

		CutScene_Activator activator = cutScene ();
		activator.gameObject.SendMessage ("OnTriggerEnter", terrain);
		Assert.False (activator.cutScene.activeSelf);
	}

	static CutScene_Activator cutScene(){
		CutScene_Activator activator = new GameObject ("CutSceneTrigger").AddComponent<CutScene_Activator> ();
		activator.cutScene = new GameObject ("CutScene");
		activator.enemy = new GameObject ("Enemy");
		activator.cutScene.SetActive (false);
		activator.enemy.SetActive (false);
		return activator;
	}

	[Fact]
	public void CutScene_ShowsThenSwapsForEnemyAfterSixSeconds(){
		CutScene_Activator activator = cutScene ();
		activator.gameObject.SendMessage ("OnTriggerEnter", train);
		Assert.True (activator.cutScene.activeSelf);
		// The routine yielded on entry; five seconds do not reach its resumeAt, and the sixth
		// second resumes it to swap the cutscene for the enemy.
		Time.Advance (5);
		Assert.True (activator.cutScene.activeSelf);
		Assert.False (activator.enemy.activeSelf);
		Time.Advance (1);
		Assert.False (activator.cutScene.activeSelf);
		Assert.True (activator.enemy.activeSelf);
	}

	[Fact]
	public void CutScene_RunsOnlyOnce(){
		CutScene_Activator activator = cutScene ();
		activator.gameObject.SendMessage ("OnTriggerEnter", train);
		// After the first run has hidden the cutscene, a second entry leaves it hidden.
		Time.Advance (6);
		activator.gameObject.SendMessage ("OnTriggerEnter", train);
		Assert.False (activator.cutScene.activeSelf);
	}

	static LauncherMechanics_Handler launcher(string rocketName){
		LauncherMechanics_Handler launcher = new GameObject ("Launcher").AddComponent<LauncherMechanics_Handler> ();
		launcher.gameObject.AddComponent<AudioSource> ();
		// The name is set per test because GameObject.Find returns the newest active object of a
		// name, and clones from other tests stay in the static list.
		launcher.rocket = new GameObject (rocketName);
		launcher.rocketSpawn_Point = new GameObject ("SpawnPoint");
		launcher.rocketSpawn_Point.transform.position = new Vector3 (3, 4, 5);
		launcher.rocketLaunch_Button = new GameObject ("RocketButton");
		launcher.rocketLaunch_Button.AddComponent<Button> ();
		Image overlay = new GameObject ("Cooldown").AddComponent<Image> ();
		overlay.transform.SetParent (launcher.rocketLaunch_Button.transform);
		overlay.gameObject.SetActive (false);
		launcher.refillRate = 0.25f;
		return launcher;
	}

	[Fact]
	public void Launcher_FiresRocketAfterOneSecondAndRefills(){
		LauncherMechanics_Handler l = launcher ("JobRocket");
		Image overlay = l.rocketLaunch_Button.transform.GetChild (0).GetComponent<Image> ();
		l.rocketLauncher_Clicked ();
		Assert.True (overlay.gameObject.activeSelf);
		Assert.Equal (0, overlay.fillAmount);
		Assert.False (l.rocketLaunch_Button.GetComponent<Button> ().interactable);
		Assert.True (l.GetComponent<AudioSource> ().isPlaying);
		// No clone yet: the rocket waits on the clock.
		Assert.Null (GameObject.Find ("JobRocket(Clone)"));
		Time.Advance (1);
		// The clone is placed at the spawn point, whose z is 5.
		Assert.Equal (5, GameObject.Find ("JobRocket(Clone)").transform.position.z);
		for (int frame = 0; frame < 5; frame++) {
			l.gameObject.SendMessage ("LateUpdate");
		}
		Assert.False (overlay.gameObject.activeSelf);
		Assert.True (l.rocketLaunch_Button.GetComponent<Button> ().interactable);
	}

	[Fact]
	public void Launcher_ButtonComesBackOnlyOnceFillIsFull(){
		LauncherMechanics_Handler l = launcher ("Rocket");
		l.rocketLauncher_Clicked ();
		for (int frame = 0; frame < 4; frame++) {
			l.gameObject.SendMessage ("LateUpdate");
		}
		// Four frames at 0.25 fill the overlay to 1, yet the button stays off until the next
		// frame.
		Assert.Equal (1, l.rocketLaunch_Button.transform.GetChild (0).GetComponent<Image> ().fillAmount);
		Assert.False (l.rocketLaunch_Button.GetComponent<Button> ().interactable);
		l.gameObject.SendMessage ("LateUpdate");
		Assert.True (l.rocketLaunch_Button.GetComponent<Button> ().interactable);
	}

	static BBRotateRailSwitch railSwitch(bool useManualSwitching, BBRotateRailSwitch.SwitchState state){
		BBRotateRailSwitch s = new GameObject ("RailSwitch").AddComponent<BBRotateRailSwitch> ();
		s.gameObject.AddComponent<Animator> ();
		s.useManualSwitching = useManualSwitching;
		s.switchState = state;
		s.controlCanvas = new GameObject ("Canvas").AddComponent<Canvas> ();
		GameObject button = new GameObject ("SwitchButton");
		button.AddComponent<Button> ();
		button.AddComponent<Image> ();
		button.transform.SetParent (s.controlCanvas.transform);
		s.imageGoAhead = Resources.Load<Sprite> ("goAhead");
		s.imageGoTurn = Resources.Load<Sprite> ("goTurn");
		s.angleReference = new GameObject ("AngleReference").transform;
		// With the switch at the origin and an identity rotation, forward is (0, 0, 1), so
		// Vector3.Angle to (1, 0, 0) matches the 90 asserted below.
		s.angleReference.position = new Vector3 (1, 0, 0);
		s.gameObject.SendMessage ("Start");
		return s;
	}

	/// <summary>
	/// GetBool is true for any trigger ever set, since triggers are never cleared, so this checks
	/// that the trigger fired at some point.
	/// </summary>
	static bool fired(BBRotateRailSwitch s, string trigger){
		return s.GetComponent<Animator> ().GetBool (Animator.StringToHash (trigger));
	}

	[Fact]
	public void RailSwitch_ButtonFlipsStateSpriteAndTrigger(){
		BBRotateRailSwitch s = railSwitch (true, BBRotateRailSwitch.SwitchState.GoAhead);
		// Compared to three decimal places because the angle comes from float math.
		Assert.Equal (90, s.startingGoAheadAngle, 3);
		Assert.True (s.controlCanvas.enabled);
		Image clicked = new GameObject ("Clicked").AddComponent<Image> ();
		s.goyRailSwitchButton (clicked.gameObject);
		Assert.Equal (BBRotateRailSwitch.SwitchState.GoTurn, s.switchState);
		Assert.Same (s.imageGoTurn, clicked.sprite);
		Assert.True (fired (s, "goTurn"));
		s.goStraightSwitch ();
		Assert.Equal (BBRotateRailSwitch.SwitchState.GoAhead, s.switchState);
		// goStraightSwitch puts its sprite on the canvas button's Image, which
		// GetComponentInChildren finds as the canvas's only child.
		Assert.Same (s.imageGoAhead, s.controlCanvas.GetComponentInChildren<Image> ().sprite);
		Assert.True (fired (s, "goStraight"));
	}

	[Fact]
	public void RailSwitch_BothDirectionsAndHiddenCanvas(){
		BBRotateRailSwitch s = railSwitch (false, BBRotateRailSwitch.SwitchState.GoTurn);
		// With manual switching off, Start leaves the canvas disabled.
		Assert.False (s.controlCanvas.enabled);
		Image clicked = new GameObject ("Clicked").AddComponent<Image> ();
		// A remote click flips GoTurn to GoAhead and fires only goStraight; the next two clicks,
		// remote and then plain, flip it back and forth.
		s.goyRailSwitchButton (clicked.gameObject, true);
		Assert.Equal (BBRotateRailSwitch.SwitchState.GoAhead, s.switchState);
		Assert.Same (s.imageGoAhead, clicked.sprite);
		Assert.True (fired (s, "goStraight"));
		Assert.False (fired (s, "goTurn"));
		s.goyRailSwitchButton (clicked.gameObject, true);
		Assert.Equal (BBRotateRailSwitch.SwitchState.GoTurn, s.switchState);
		Assert.Same (s.imageGoTurn, clicked.sprite);
		s.goyRailSwitchButton (clicked.gameObject);
		Assert.Equal (BBRotateRailSwitch.SwitchState.GoAhead, s.switchState);
		// From GoAhead, goTurnSwitch sets GoTurn and updates the canvas button's sprite.
		s.goTurnSwitch ();
		Assert.Equal (BBRotateRailSwitch.SwitchState.GoTurn, s.switchState);
		Assert.Same (s.imageGoTurn, s.controlCanvas.GetComponentInChildren<Image> ().sprite);
	}
}
