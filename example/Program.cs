// The start: does the engine's part for the scripts in src/. It builds a gameplay scene and a track editor's
// objects with the stand-in in stubs/, adds the real scripts, sends the engine's calls and moves its clock.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GallaDex.TrackAndTrainFramework;
using TrackType = GallaDex.TrackAndTrainFramework.CreatedRoadsAPI.TrackTypeAPI;

// The gameplay scene: a level handler with its levels and fail dialog.
GameObject handlerObject = new GameObject ("GameplayHandler");
// Built first so that Awake can store it in the static gsh before any later step runs; the car in
// step 1 is never handed this handler, yet this handler's dialog is what step 1 prints.
Gameplay_Script_Handler handler = handlerObject.AddComponent<Gameplay_Script_Handler> ();
GameObject level = new GameObject ("Level1");
// Four inactive children, so GetChild(3) in step 4 exists and starts hidden; a shown child there
// is the comet's doing.
for (int i = 0; i < 4; i++) {
	GameObject child = new GameObject ("LevelPart" + i);
	child.SetActive (false);
	child.transform.SetParent (level.transform);
}
handler.totalLevels = new GameObject[] { level };
handler.levelFail_Dialog = new GameObject ("LevelFailDialog");
handler.levelFail_Dialog.SetActive (false);
// Awake is private, and SendMessage still finds it because it searches non-public instance
// methods; Awake sets gsh and copies GameConstants.currentLevel into selectedLevel_Prefs.
handlerObject.SendMessage ("Awake");

GameObject train = new GameObject ("Train");
// The Player tag and the SplineWalker mark this object as the train; the trigger calls below
// receive its Collider, not the object itself.
train.tag = "Player";
train.AddComponent<SplineWalker> ();
Collider trainCollider = train.AddComponent<Collider> ();
GameObject terrain = new GameObject ("Terrain");
// "Terren", spelled so, is the tag the cargo trigger reacts to; the tests show that the train's
// collider does not set it off.
terrain.tag = "Terren";
Collider terrainCollider = terrain.AddComponent<Collider> ();

// 1. Car health.
GameObject car = new GameObject ("Car");
CarHealthExtension health = car.AddComponent<CarHealthExtension> ();
health.totalHealth = 100;
health.healthLeft = 100;
health.playerSliderHealth = new GameObject ("HealthBar").AddComponent<Image> ();
health.fires = new GameObject ("Fires");
health.fires.SetActive (false);
car.SendMessage ("OnEnable");
// By the tests' numbers the bar's fill is healthLeft over totalHealth, so 90 damage leaves 10/100
// = 0.1, and 10 is at or below the 15 at which the tests see the fires switched on.
health.applyDamage (90);
Console.WriteLine ("1. car health: fill " + health.playerSliderHealth.fillAmount + ", fires " + health.fires.activeSelf);
health.applyDamage (10);
// Health reaching 0 shows the dialog at once, with no Update sent.
Console.WriteLine ("1. car health at 0: level failed dialog " + handler.levelFail_Dialog.activeSelf);
// Hidden again so that step 2's print shows only the cargo trigger's effect.
handler.levelFail_Dialog.SetActive (false);

// 2. Cargo fall.
GameObject cargoTrigger = new GameObject ("CargoFallTrigger");
cargoTrigger.AddComponent<CargoFallTriggerScript> ().gph = handler;
// SendMessage passes the Collider as the one argument; the tests show this only raises
// level_fail_test, and the dialog appears when the handler's Update on the next line clears the
// flag and calls level_fail_dailoug.
cargoTrigger.SendMessage ("OnTriggerEnter", terrainCollider);
handlerObject.SendMessage ("Update");
Console.WriteLine ("2. cargo fell on Terren: level failed dialog " + handler.levelFail_Dialog.activeSelf);

// 3. Checkpost gate.
GameObject checkpost = new GameObject ("Checkpost");
Animation gate = new GameObject ("CheckpostGate").AddComponent<Animation> ();
checkpost.AddComponent<CheckpostTrigger> ().CheckpostTriger = gate.gameObject;
checkpost.SendMessage ("Start");
checkpost.SendMessage ("OnTriggerEnter", trainCollider);
Console.WriteLine ("3. checkpost on enter: CheckpostAnim playing " + gate.IsPlaying ("CheckpostAnim"));
// Animation.Play replaces the clip, so IsPlaying holds only for the last clip played; the close
// clip's name is spelled as the script plays it.
checkpost.SendMessage ("OnTriggerExit", trainCollider);
Console.WriteLine ("3. checkpost on exit: ChekpostCloseAnim playing " + gate.IsPlaying ("ChekpostCloseAnim"));

// 4. Comet event.
GameObject comet = new GameObject ("CometTrigger");
comet.AddComponent<CometEventHandler> ();
comet.SendMessage ("OnTriggerEnter", trainCollider);
// In the tests, which level's child the comet shows follows selectedLevel_Prefs; this scene has
// only the one level.
Console.WriteLine ("4. comet: child 3 of the level shown " + level.transform.GetChild (3).gameObject.activeSelf);

// 5. Cutscene.
GameObject cutSceneTrigger = new GameObject ("CutSceneTrigger");
CutScene_Activator activator = cutSceneTrigger.AddComponent<CutScene_Activator> ();
activator.cutScene = new GameObject ("CutScene");
activator.enemy = new GameObject ("Enemy");
activator.cutScene.SetActive (false);
activator.enemy.SetActive (false);
// Entry starts a coroutine that runs at once up to its first yield, showing the cutscene; the rest
// waits on the clock.
cutSceneTrigger.SendMessage ("OnTriggerEnter", trainCollider);
Console.WriteLine ("5. cutscene on entry: cutScene " + activator.cutScene.activeSelf + ", enemy " + activator.enemy.activeSelf);
// Advance resumes a waiting routine once its resumeAt, the time it yielded plus the WaitForSeconds
// span, is not past the new time; the tests show the swap comes at six seconds, not five.
Time.Advance (6);
Console.WriteLine ("5. cutscene 6 s later: cutScene " + activator.cutScene.activeSelf + ", enemy " + activator.enemy.activeSelf);

// 6. Rocket launcher.
GameObject launcherObject = new GameObject ("Launcher");
AudioSource launchSound = launcherObject.AddComponent<AudioSource> ();
LauncherMechanics_Handler launcher = launcherObject.AddComponent<LauncherMechanics_Handler> ();
launcher.rocket = new GameObject ("Rocket");
launcher.rocketSpawn_Point = new GameObject ("RocketSpawnPoint");
launcher.rocketSpawn_Point.transform.position = new Vector3 (0, 2, 5);
launcher.rocketLaunch_Button = new GameObject ("RocketButton");
Button rocketButton = launcher.rocketLaunch_Button.AddComponent<Button> ();
Image overlay = new GameObject ("Cooldown").AddComponent<Image> ();
overlay.transform.SetParent (launcher.rocketLaunch_Button.transform);
overlay.gameObject.SetActive (false);
// By the tests, each LateUpdate adds this much to the overlay's fill, so four frames take it from
// 0 to 1.
launcher.refillRate = 0.25f;
// The click shows the overlay at fill 0, turns the button off and plays the sound; the rocket is
// not made until the clock moves one second.
launcher.rocketLauncher_Clicked ();
Console.WriteLine ("6. launcher clicked: overlay " + overlay.gameObject.activeSelf + " at fill " + overlay.fillAmount + ", button interactable " + rocketButton.interactable + ", sound playing " + launchSound.isPlaying);
Time.Advance (1);
// Instantiate names the copy after its source plus "(Clone)" and places it at the spawn point (0,
// 2, 5), and Find returns the newest active object of that name.
Console.WriteLine ("6. launcher 1 s later: rocket at " + GameObject.Find ("Rocket(Clone)").transform.position);
// Four frames bring the fill to 1 and the fifth brings the button back; four alone leave it off.
for (int frame = 0; frame < 5; frame++) {
	launcherObject.SendMessage ("LateUpdate");
}
Console.WriteLine ("6. launcher refilled: overlay " + overlay.gameObject.activeSelf + ", button interactable " + rocketButton.interactable);

// 7. Rail switch.
GameObject railSwitch = new GameObject ("RailSwitch");
Animator switchAnimator = railSwitch.AddComponent<Animator> ();
BBRotateRailSwitch rotateSwitch = railSwitch.AddComponent<BBRotateRailSwitch> ();
rotateSwitch.controlCanvas = new GameObject ("SwitchCanvas").AddComponent<Canvas> ();
GameObject switchButton = new GameObject ("SwitchButton");
switchButton.AddComponent<Button> ();
Image switchImage = switchButton.AddComponent<Image> ();
// The button is the canvas's only child, so GetComponentInChildren<Image> on the canvas finds this
// Image.
switchButton.transform.SetParent (rotateSwitch.controlCanvas.transform);
// Resources.Load names the sprite after the last part of the path, so the prints show goAhead or
// goTurn.
rotateSwitch.imageGoAhead = Resources.Load<Sprite> ("goAhead");
rotateSwitch.imageGoTurn = Resources.Load<Sprite> ("goTurn");
rotateSwitch.angleReference = new GameObject ("AngleReference").transform;
// With the switch at the origin facing +Z, the tests put the reference at (1, 0, 0) and expect a
// starting angle of 90, the Vector3.Angle between (0, 0, 1) and that point; the same measure gives
// 45 for (1, 0, 1).
rotateSwitch.angleReference.position = new Vector3 (1, 0, 1);
// The tests show the canvas enabled only when useManualSwitching is set, which this scene does not
// set.
railSwitch.SendMessage ("Start");
Console.WriteLine ("7. rail switch started: starting angle " + rotateSwitch.startingGoAheadAngle + ", canvas shown " + rotateSwitch.controlCanvas.enabled);
// Each call flips switchState, gives the passed object's Image the sprite for the new state and
// sets the matching Animator trigger.
rotateSwitch.goyRailSwitchButton (switchButton);
// GetBool reads whether the trigger was ever set, since triggers are never cleared.
Console.WriteLine ("7. switch button: " + rotateSwitch.switchState + ", sprite " + switchImage.sprite.name + ", goTurn fired " + switchAnimator.GetBool (Animator.StringToHash ("goTurn")));
// Passing true flips the state as well, as the tests show in both directions.
rotateSwitch.goyRailSwitchButton (switchButton, true);
Console.WriteLine ("7. remote switch button: " + rotateSwitch.switchState + ", sprite " + switchImage.sprite.name);
// goTurnSwitch and goStraightSwitch set the state whatever it was and put the sprite on the canvas
// button's Image.
rotateSwitch.goTurnSwitch ();
Console.WriteLine ("7. goTurnSwitch: " + rotateSwitch.switchState + ", sprite " + switchImage.sprite.name);
rotateSwitch.goStraightSwitch ();
Console.WriteLine ("7. goStraightSwitch: " + rotateSwitch.switchState + ", sprite " + switchImage.sprite.name);

// The track editor saves a race track with its extras and car starting point.
CommonStaticData.saveStringList (new List<string> { "slot(0)#straight", "slot(1)#curve" }, CreatedRoadsAPI.namePrefixRaceTrack + "loop");
CreatedRoadsAPI.ExtraComponentOnRaceTrack extras = new CreatedRoadsAPI.ExtraComponentOnRaceTrack ();
extras.WantFences = true;
extras.WantLamp = true;
// This call and setCarStartingPoint take the whole file name, prefix included, while most reads
// below take the bare name "loop".
CreatedRoadsAPI.saveExtraComponentOnRaceTrack (extras, "trackData_loop", true);
CreatedRoadsAPI.setCarStartingPoint ("trackData_loop", 1, TrackType.RedAndYellowRaceTrack);

// 8. List saved tracks.
Console.WriteLine ("8. all tracks: " + string.Join (", ", CreatedRoadsAPI.getAllCreatedRoads ()) + "; names: " + string.Join (", ", CreatedRoadsAPI.getAllCreatedRoadsOnlyName ()));
Console.WriteLine ("8. race tracks: " + string.Join (", ", CreatedRoadsAPI.getSingleCreatedRoads (TrackType.RedAndYellowRaceTrack)) + "; names: " + string.Join (", ", CreatedRoadsAPI.getSingleCreatedRoadsOnlyName (TrackType.RedAndYellowRaceTrack)));

// 9. Read a track's parts.
Console.WriteLine ("9. raw parts: " + string.Join (", ", CreatedRoadsAPI.getCompleteListOfTrackPartsDirty ("loop", TrackType.RedAndYellowRaceTrack)));
// For a line like "slot(1)#curve", CommonStaticData.getValueBetweenChar('(', ')', line) gives "1":
// the open is at index 4, so the search starts at 5, and the close is found at 6.
foreach (CreatedRoadsAPI.TrackPartData part in CreatedRoadsAPI.getCompleteListOfTrackParts ("loop", TrackType.RedAndYellowRaceTrack)) {
	Console.WriteLine ("9. part " + part.partPositionIdx + ": " + part.partName);
}

// 10. Track extras.
CreatedRoadsAPI.ExtraComponentOnRaceTrack readExtras = CreatedRoadsAPI.getExtraComponentValueOnRaceTrack ("loop");
Console.WriteLine ("10. extras: fences " + readExtras.WantFences + ", lamp " + readExtras.WantLamp + ", light on lamp " + readExtras.WantLightOnLamp + ", tires " + readExtras.WantTires);
Toggle[] toggles = { new GameObject ("LightToggle").AddComponent<Toggle> (), new GameObject ("LampToggle").AddComponent<Toggle> (), new GameObject ("FenceToggle").AddComponent<Toggle> (), new GameObject ("TireToggle").AddComponent<Toggle> () };
CreatedRoadsAPI.setExtraComponentOnTrackRace (toggles[0], toggles[1], toggles[2], toggles[3], "loop");
Console.WriteLine ("10. toggles: light " + toggles[0].isOn + ", lamp " + toggles[1].isOn + ", fences " + toggles[2].isOn + ", tires " + toggles[3].isOn);

// 11. Car starting point.
Console.WriteLine ("11. car starting point: " + CreatedRoadsAPI.getCarStartingPointIdx ("loop", TrackType.RedAndYellowRaceTrack) + " (by prefixed name " + CreatedRoadsAPI.getCarStartingPointIdxUsingPrefixAndName ("trackData_loop", TrackType.RedAndYellowRaceTrack) + ")");

// 12. Rebuild the track onto slot objects "slot(i)".
Sprite[] partSprites = { Resources.Load<Sprite> ("straight"), Resources.Load<Sprite> ("curve") };
SpriteRenderer[] slots = new SpriteRenderer[2];
for (int i = 0; i < slots.Length; i++) {
	// Each slot is named "slot(i)" to match the prefix "slot" and the indexes in the saved lines;
	// its BoxCollider2D size starts at (1, 1).
	slots[i] = new GameObject ("slot(" + i + ")").AddComponent<SpriteRenderer> ();
	slots[i].gameObject.AddComponent<BoxCollider2D> ();
}
CreatedRoadsAPI.createTrackImagesFromFile ("trackData_loop", partSprites, "slot", false, '#', false, TrackType.RedAndYellowRaceTrack);
foreach (SpriteRenderer slot in slots) {
	Console.WriteLine ("12. " + slot.gameObject.name + ": " + slot.sprite.name + ", scale " + slot.transform.localScale + ", collider " + slot.GetComponent<BoxCollider2D> ().size.x);
}

// 13. Delete the track.
CreatedRoadsAPI.deleteCompleteTracksFiles (TrackType.RedAndYellowRaceTrack, "loop");
// Both the track file and its extras file are checked by whole name after the delete.
Console.WriteLine ("13. after delete: track saved " + CommonStaticData._fileExists ("trackData_loop") + ", extras saved " + CommonStaticData._fileExists ("trackExtraProps_loop") + ", starting point " + CreatedRoadsAPI.getCarStartingPointIdx ("loop", TrackType.RedAndYellowRaceTrack));

// 14. Track type from a file prefix.
Console.WriteLine ("14. \"KartTrackData_\": " + CreatedRoadsAPI.getTrackTypeBasedOnPrefixName ("KartTrackData_", true) + ", \"unknown\": " + CreatedRoadsAPI.getTrackTypeBasedOnPrefixName ("unknown", false));
