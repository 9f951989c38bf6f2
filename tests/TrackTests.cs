/*
 * Exercises the static track-saving API against real files in Unity's persistent data folder. Each
 * test writes track lists through CommonStaticData.saveStringList or the API's own save calls,
 * then reads them back through listing, parsing, extras, starting-point and scene-rebuilding
 * calls, and checks names, flags and GameObject state. Saved file names join a per-type prefix
 * such as "trackData_" and a track name, and many calls accept either the bare or the prefixed
 * name. The constructor and Dispose share one cleanup, so no test sees files written by another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using GallaDex.TrackAndTrainFramework;
using Xunit;
using TrackType = GallaDex.TrackAndTrainFramework.CreatedRoadsAPI.TrackTypeAPI;

// Each test starts from an empty saved-track folder and leaves it empty.
public class TrackTests : IDisposable {

	/// <summary>
	/// xUnit builds a new instance for each test, so this cleanup runs before every test and
	/// removes files left by an aborted run.
	/// </summary>
	public TrackTests(){
		Dispose ();
	}

	/// <summary>
	/// Directory.GetFiles without a search option lists only the folder's top level, so files in
	/// subfolders are kept. A file that cannot be deleted throws and fails the test.
	/// </summary>
	public void Dispose(){
		foreach (string file in Directory.GetFiles (Application.persistentDataPath)) {
			File.Delete (file);
		}
	}

	/// <summary>
	/// Both entries are a slot name, '#', then a part name. For example "slot(3)#straight" puts
	/// part "straight" in slot index 3.
	/// </summary>
	static void saveTrack(string fileName){
		CommonStaticData.saveStringList (new List<string> { "slot(3)#straight", "slot(4)#curve" }, fileName);
	}

	/// <summary>
	/// Sorts in place so the assertions do not depend on the order in which the folder returns
	/// files.
	/// </summary>
	static string[] sorted(List<string> list){
		list.Sort ();
		return list.ToArray ();
	}

	[Fact]
	public void ListsSavedTracks(){
		saveTrack ("trackData_loop");
		saveTrack ("KartTrackData_kart");
		// The starting-point file and the "trackExtraProps_loop" file are also in the folder now.
		// The two-item result below shows that only track files are listed.
		CreatedRoadsAPI.setCarStartingPoint ("trackData_loop", 1, TrackType.RedAndYellowRaceTrack);
		CommonStaticData.saveStringList (new List<string> { "fences" }, "trackExtraProps_loop");
		Assert.Equal (new[] { "KartTrackData_kart", "trackData_loop" }, sorted (CreatedRoadsAPI.getAllCreatedRoads ()));
		// The OnlyName variants drop the prefix, so "KartTrackData_kart" becomes "kart".
		Assert.Equal (new[] { "kart", "loop" }, sorted (CreatedRoadsAPI.getAllCreatedRoadsOnlyName ()));
		// Per-type queries filter by that type's prefix. "trackData_" files count as
		// RedAndYellowRaceTrack.
		Assert.Equal (new[] { "KartTrackData_kart" }, CreatedRoadsAPI.getSingleCreatedRoads (TrackType.KartTrack));
		Assert.Equal (new[] { "loop" }, CreatedRoadsAPI.getSingleCreatedRoadsOnlyName (TrackType.RedAndYellowRaceTrack));
	}

	[Fact]
	public void ListsOnlyRailAndRoadNames(){
		saveTrack ("RailAndRoad_line1");
		saveTrack ("trackData_loop");
		// A track of another type is present, so the filter must leave just "line1".
		Assert.Equal (new[] { "line1" }, CreatedRoadsAPI.getSingleCreatedRoadsOnlyName (TrackType.RailAndRoad));
	}

	[Fact]
	public void ReadsTrackParts(){
		saveTrack ("trackData_loop");
		// Takes the bare name plus the type. Each entry splits into the number inside the
		// parentheses and the text after '#', both kept as strings.
		List<CreatedRoadsAPI.TrackPartData> parts = CreatedRoadsAPI.getCompleteListOfTrackParts ("loop", TrackType.RedAndYellowRaceTrack);
		Assert.Equal (2, parts.Count);
		Assert.Equal ("3", parts[0].partPositionIdx);
		Assert.Equal ("straight", parts[0].partName);
		Assert.Equal ("4", parts[1].partPositionIdx);
		Assert.Equal ("curve", parts[1].partName);
		// The Dirty variant returns the saved entries unchanged.
		Assert.Equal (new[] { "slot(3)#straight", "slot(4)#curve" }, CreatedRoadsAPI.getCompleteListOfTrackPartsDirty ("loop", TrackType.RedAndYellowRaceTrack));
	}

	[Fact]
	public void SavesAndReadsExtrasForEachTrackType(){
		CreatedRoadsAPI.ExtraComponentOnRaceTrack race = new CreatedRoadsAPI.ExtraComponentOnRaceTrack { WantFences = true, WantLightOnLamp = true };
		CreatedRoadsAPI.saveExtraComponentOnRaceTrack (race, "loop");
		CreatedRoadsAPI.ExtraComponentOnRaceTrack raceRead = CreatedRoadsAPI.getExtraComponentValueOnRaceTrack ("loop");
		// Flags never set read back false.
		Assert.True (raceRead.WantFences && raceRead.WantLightOnLamp && !raceRead.WantLamp && !raceRead.WantTires);
		Toggle light = toggle (), lamp = toggle (), fences = toggle (), tires = toggle ();
		// Toggle order is light, lamp, fences, tires. Only light and fences match the saved
		// WantLightOnLamp and WantFences.
		CreatedRoadsAPI.setExtraComponentOnTrackRace (light, lamp, fences, tires, "loop");
		Assert.True (light.isOn && fences.isOn && !lamp.isOn && !tires.isOn);
		// This call passes a prefixed name with true, while the bare-name calls omit the flag or
		// pass false. It overwrites the earlier race extras, so only tires should read back.
		CreatedRoadsAPI.saveExtraComponentOnRaceTrack (new CreatedRoadsAPI.ExtraComponentOnRaceTrack { WantTires = true }, "trackData_loop", true);
		// The out-bool overload takes the prefixed name.
		CreatedRoadsAPI.setExtraComponentOnTrackRace (out bool l, out bool la, out bool f, out bool t, "trackData_loop");
		Assert.True (t && !l && !la && !f);

		CreatedRoadsAPI.saveExtraComponentOnHQDRoad (new CreatedRoadsAPI.ExtraComponentOnHQDRoad { WantLampsOnHQDTrack = true }, "city", false);
		CreatedRoadsAPI.ExtraComponentOnHQDRoad hqdRead = CreatedRoadsAPI.getExtraComponentValueOnHQDRoad ("city");
		Assert.True (hqdRead.WantLampsOnHQDTrack && !hqdRead.WantPropsOnHQDTrack && !hqdRead.WantTrafficLightsOnHQDTrack);
		CreatedRoadsAPI.saveExtraComponentOnHQDRoad (new CreatedRoadsAPI.ExtraComponentOnHQDRoad { WantPropsOnHQDTrack = true, WantTrafficLightsOnHQDTrack = true }, "HQDRoadData_city", true);
		Toggle hqdLamps = toggle (), hqdProps = toggle (), trafficLights = toggle ();
		// Toggle order is lamps, props, traffic lights. The second save replaced the first, so
		// lamps is off.
		CreatedRoadsAPI.setExtraComponentOnHQDRoad (hqdLamps, hqdProps, trafficLights, "city");
		Assert.True (hqdProps.isOn && trafficLights.isOn && !hqdLamps.isOn);
		CreatedRoadsAPI.setExtraComponentOnHQDRoad (out bool hl, out bool hp, out bool ht, "HQDRoadData_city");
		Assert.True (hp && ht && !hl);

		CreatedRoadsAPI.saveExtraComponentOnKartTrack (new CreatedRoadsAPI.ExtraComponentOnKartTrack { WantRailOnKartTrack = true }, "kart");
		CreatedRoadsAPI.ExtraComponentOnKartTrack kartRead = CreatedRoadsAPI.getExtraComponentValueOnKartTrack ("kart");
		Assert.True (kartRead.WantRailOnKartTrack && !kartRead.WantPropsOnKartTrack && !kartRead.WantTreesOnKartTrack);
		CreatedRoadsAPI.saveExtraComponentOnKartTrack (new CreatedRoadsAPI.ExtraComponentOnKartTrack { WantTreesOnKartTrack = true, WantPropsOnKartTrack = true }, "KartTrackData_kart", true);
		Toggle trees = toggle (), kartProps = toggle (), rail = toggle ();
		// Toggle order is trees, props, rail. The prefixed save overwrote the earlier rail-only
		// extras.
		CreatedRoadsAPI.setExtraComponentOnKartTrack (trees, kartProps, rail, "kart");
		Assert.True (trees.isOn && kartProps.isOn && !rail.isOn);
		CreatedRoadsAPI.setExtraComponentOnKartTrack (out bool kt, out bool kp, out bool kr, "KartTrackData_kart");
		Assert.True (kt && kp && !kr);
	}

	/// <summary>
	/// Creates a separate GameObject on each call, so every flag lands on its own Toggle.
	/// </summary>
	static Toggle toggle(){
		return new GameObject ("Toggle").AddComponent<Toggle> ();
	}

	[Fact]
	public void NothingSaved_GivesNullZeroAndAllFalse(){
		// With no file saved, part lists come back null and starting points come back as the
		// string "0".
		Assert.Null (CreatedRoadsAPI.getCompleteListOfTrackParts ("loop", TrackType.RedAndYellowRaceTrack));
		Assert.Null (CreatedRoadsAPI.getCompleteListOfTrackPartsDirty ("loop", TrackType.HQDRoad));
		Assert.Equal ("0", CreatedRoadsAPI.getCarStartingPointIdx ("loop", TrackType.KartTrack));
		Assert.Equal ("0", CreatedRoadsAPI.getCarStartingPointIdxUsingPrefixAndName ("trackData_loop", TrackType.SimpleCityRoad));
		// Saving extras with every flag false writes no file, as the empty-folder check after
		// these three saves shows.
		CreatedRoadsAPI.saveExtraComponentOnRaceTrack (new CreatedRoadsAPI.ExtraComponentOnRaceTrack (), "trackData_loop", true);
		CreatedRoadsAPI.saveExtraComponentOnHQDRoad (new CreatedRoadsAPI.ExtraComponentOnHQDRoad (), "loop");
		CreatedRoadsAPI.saveExtraComponentOnKartTrack (new CreatedRoadsAPI.ExtraComponentOnKartTrack (), "loop");
		Assert.Empty (CommonStaticData.getAllDirFiles ());
		// Reading missing extras is compared against a freshly constructed instance.
		Assert.Equal (new CreatedRoadsAPI.ExtraComponentOnRaceTrack (), CreatedRoadsAPI.getExtraComponentValueOnRaceTrack ("loop"));
		Assert.Equal (new CreatedRoadsAPI.ExtraComponentOnHQDRoad (), CreatedRoadsAPI.getExtraComponentValueOnHQDRoad ("loop"));
		Assert.Equal (new CreatedRoadsAPI.ExtraComponentOnKartTrack (), CreatedRoadsAPI.getExtraComponentValueOnKartTrack ("loop"));
		Toggle light = toggle (), lamp = toggle (), fences = toggle (), tires = toggle ();
		// Every toggle starts on, so the assertion proves missing extras actively clear toggles
		// rather than leaving them untouched.
		foreach (Toggle t in new[] { light, lamp, fences, tires }) {
			t.isOn = true;
		}
		CreatedRoadsAPI.setExtraComponentOnTrackRace (light, lamp, fences, tires, "loop");
		Assert.False (light.isOn || lamp.isOn || fences.isOn || tires.isOn);
		CreatedRoadsAPI.setExtraComponentOnHQDRoad (out bool hl, out bool hp, out bool ht, "HQDRoadData_loop");
		Assert.False (hl || hp || ht);
	}

	[Fact]
	public void SavesCarStartingPoint(){
		// Saved from the prefixed name with an int, and read back as the string "4" through both
		// the bare-name and the prefixed-name getters.
		CreatedRoadsAPI.setCarStartingPoint ("KartTrackData_kart", 4, TrackType.KartTrack);
		Assert.Equal ("4", CreatedRoadsAPI.getCarStartingPointIdx ("kart", TrackType.KartTrack));
		Assert.Equal ("4", CreatedRoadsAPI.getCarStartingPointIdxUsingPrefixAndName ("KartTrackData_kart", TrackType.KartTrack));
		// Lookup depends on the type, so the kart name under HQDRoad falls back to "0".
		Assert.Equal ("0", CreatedRoadsAPI.getCarStartingPointIdx ("kart", TrackType.HQDRoad));
	}

	/// <summary>
	/// Named like the saved entries so the rebuild can match "slot(3)". The components are the ones
	/// it touches: the sprite, the collider that gets resized, and the controller whose isEmpty
	/// flag is checked.
	/// </summary>
	static GameObject slot(int idx){
		GameObject slot = new GameObject ("slot(" + idx + ")");
		slot.AddComponent<SpriteRenderer> ();
		slot.AddComponent<BoxCollider2D> ();
		slot.AddComponent<BBOnCreateBaseController> ();
		return slot;
	}

	/// <summary>
	/// Each row gives the expected scale and collider width. Scale times width stays 5.12 in every
	/// row: 1 × 5.12 for race, kart and rail-and-road, and 2 × 2.56 for both city road types.
	/// </summary>
	[Theory]
	[InlineData (TrackType.RedAndYellowRaceTrack, 1, 5.12f)]
	[InlineData (TrackType.SimpleCityRoad, 2, 2.56f)]
	[InlineData (TrackType.HQDRoad, 2, 2.56f)]
	[InlineData (TrackType.KartTrack, 1, 5.12f)]
	[InlineData (TrackType.RailAndRoad, 1, 5.12f)]
	public void RebuildsSlotsFromSprites(TrackType type, float scale, float colliderSize){
		saveTrack ("trackFile");
		GameObject three = slot (3), four = slot (4);
		// Starting at 7 proves the rebuild sets the scale instead of keeping it.
		four.transform.localScale = new Vector3 (7, 7, 7);
		// The sprites are in a different order from the saved entries, so matching must go by part
		// name, not by array position.
		Sprite[] parts = { Resources.Load<Sprite> ("curve"), Resources.Load<Sprite> ("straight") };
		CreatedRoadsAPI.createTrackImagesFromFile ("trackFile", parts, "slot", false, '#', false, type);
		Assert.Equal ("straight", three.GetComponent<SpriteRenderer> ().sprite.texture.name);
		Assert.Equal ("curve", four.GetComponent<SpriteRenderer> ().sprite.texture.name);
		Assert.Equal (scale, four.transform.localScale.x);
		Assert.Equal (colliderSize, four.GetComponent<BoxCollider2D> ().size.x);
	}

	static GameObject propImage(string part){
		GameObject prop = new GameObject ("prop_" + part);
		prop.AddComponent<Image> ().sprite = Resources.Load<Sprite> (part);
		prop.AddComponent<BBDragHandler> ();
		return prop;
	}

	[Fact]
	public void RebuildsSlotsFromPropImages(){
		saveTrack ("trackFile");
		GameObject[] props = { propImage ("curve"), propImage ("straight") };
		GameObject three = slot (3), four = slot (4);
		CreatedRoadsAPI.createTrackImagesFromFile ("trackFile", props, "slot", true, '#', true, TrackType.RedAndYellowRaceTrack);
		// With the last flag true, each slot gets a child copy named "propImage(n)" that shares
		// the source prop's sprite object.
		Transform placed = three.transform.GetChild (0);
		Assert.Equal ("propImage(3)", placed.gameObject.name);
		Assert.Same (props[1].GetComponent<Image> ().sprite, placed.GetComponent<Image> ().sprite);
		// When the fourth argument is true, the placed copy has renewImage false while the source
		// prop's is true.
		Assert.False (placed.GetComponent<BBDragHandler> ().renewImage);
		Assert.True (props[1].GetComponent<BBDragHandler> ().renewImage);
		Assert.Equal ("propImage(4)", four.transform.GetChild (0).gameObject.name);
		// Child placement leaves the slot's isEmpty set.
		Assert.True (four.GetComponent<BBOnCreateBaseController> ().isEmpty);

		// A second object named "slot(3)" now exists, and the next check expects a child on this
		// newer one.
		GameObject other = slot (3);
		CreatedRoadsAPI.createTrackImagesFromFile ("trackFile", props, "slot", false, '#', true, TrackType.RedAndYellowRaceTrack);
		// With the fourth argument false, the placed copy has renewImage true.
		Assert.True (other.transform.GetChild (0).GetComponent<BBDragHandler> ().renewImage);

		// With the last flag false, the prop's sprite goes into the slot's SpriteRenderer and
		// clears isEmpty. The city road type gives scale 2 and width 2.56.
		CreatedRoadsAPI.createTrackImagesFromFile ("trackFile", props, "slot", false, '#', false, TrackType.SimpleCityRoad);
		Assert.Equal ("straight", other.GetComponent<SpriteRenderer> ().sprite.texture.name);
		Assert.False (other.GetComponent<BBOnCreateBaseController> ().isEmpty);
		Assert.Equal (2, other.transform.localScale.x);
		Assert.Equal (2.56f, other.GetComponent<BoxCollider2D> ().size.x);
	}

	[Fact]
	public void DeletesTrackWithExtrasAndStartingPoint(){
		saveTrack ("HQDRoadData_city");
		saveTrack ("HQDRoadData_kept");
		CreatedRoadsAPI.saveExtraComponentOnHQDRoad (new CreatedRoadsAPI.ExtraComponentOnHQDRoad { WantPropsOnHQDTrack = true }, "city");
		CreatedRoadsAPI.setCarStartingPoint ("HQDRoadData_city", 2, TrackType.HQDRoad);
		// Four files exist before the delete: two tracks, the city extras and the starting point.
		// Only the kept track file should remain afterward.
		CreatedRoadsAPI.deleteCompleteTracksFiles (TrackType.HQDRoad, "city");
		Assert.Equal (new[] { "HQDRoadData_kept" }, CreatedRoadsAPI.getAllCreatedRoads ());
		Assert.Single (CommonStaticData.getAllDirFiles ());
	}

	[Fact]
	public void TrackTypeFromPrefix(){
		// "trackData" with true gives Null, even though "trackData_" files are listed as race
		// tracks in ListsSavedTracks.
		Assert.Equal (TrackType.RailAndRoad, CreatedRoadsAPI.getTrackTypeBasedOnPrefixName ("RailAndRoad_", true));
		Assert.Equal (TrackType.HQDRoad, CreatedRoadsAPI.getTrackTypeBasedOnPrefixName ("HQDRoadData", false));
		Assert.Equal (TrackType.Null, CreatedRoadsAPI.getTrackTypeBasedOnPrefixName ("trackData", true));
		Assert.Equal (TrackType.Null, CreatedRoadsAPI.getTrackTypeBasedOnPrefixName ("unknown", false));
	}
}
