using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

namespace GallaDex.TrackAndTrainFramework
{
public class CreatedRoadsAPI : MonoBehaviour {

		public const string namePrefixRaceTrackNoUnderscore = "trackData";
		public const string namePrefixSimpleCityRoadNoUnderscore = "cityRoadData";
		public const string namePrefixHQDRoadNoUnderscore = "HQDRoadData";
		public const string namePrefixKartTrackNoUnderscore = "KartTrackData";
		public const string namePrefixRailAndRoadNoUnderscore = "RailAndRoad";
		public const string namePrefixRaceTrack = "trackData_";
		public const string namePrefixSimpleCityRoad = "cityRoadData_";
		public const string namePrefixHQDRoad = "HQDRoadData_";
		public const string namePrefixKartTrack = "KartTrackData_";
		public const string namePrefixRailAndRoad = "RailAndRoad_";
		public const string namePrefixCarStartingPointRaceTrak = "redYellowCarPointIdx_";
		public const string namePrefixCarStartingPointHQDRoad = "HQDRoadCarPointIdx_";
		public const string namePrefixCarStartingPointSimpleCityRoad = "cityRoadCarPointIdx_";
		public const string namePrefixCarStartingPointKartTrack = "kartTrackCarPointIdx_";
		public const string namePrefixCarStartingPointRailAndRoad = "RailAndRoadCarPointIdx_";
		public const string namePrefixExtraComponentOnHQDRoad = "trackExtraPropsHQDTrack_";
		public const string namePrefixExtraComponentOnRedAndYellowRaceTrack = "trackExtraProps_";
		public const string namePrefixExtraComponentOnSimpleCityRoad = "NoExtraComponentInThisTrack_";
		public const string namePrefixExtraComponentOnKartTrack = "trackExtraPropsKartTrack_";
		public const string namePrefixExtraComponentOnRailAndRoad = "trackExtraPropsRailAndRoad_";

		public enum TrackTypeAPI{
			RedAndYellowRaceTrack = 0,
			SimpleCityRoad = 1,
			HQDRoad = 2,
			KartTrack = 3,
			RailAndRoad = 4,
			Null = 5
		}

		public struct ExtraComponentOnHQDRoad{
			public bool WantLampsOnHQDTrack;
			public bool WantPropsOnHQDTrack;
			public bool WantTrafficLightsOnHQDTrack;
		}

		public struct ExtraComponentOnKartTrack{
			public bool WantRailOnKartTrack;
			public bool WantPropsOnKartTrack;
			public bool WantTreesOnKartTrack;
		}

		public struct ExtraComponentOnRaceTrack{
			public bool WantLightOnLamp;
			public bool WantLamp;
			public bool WantFences;
			public bool WantTires;
		} 

		public struct TrackPartData{
			public TrackTypeAPI trackType;
			public string trackName;
			public string partName;
			public string partPositionIdx;

		}

		public static List<string> getAllCreatedRoads(){
			/* Get the complete list of the created roads, the file naming rule is trackType_unsaveName_timeStamp */
			string[] allFiles = CommonStaticData.getAllDirFiles();
			List<string> retList = new List<string>();

			foreach (var item in allFiles) {
				if (item.Contains (namePrefixRaceTrack) || item.Contains (namePrefixSimpleCityRoad) || item.Contains(namePrefixHQDRoad) || item.Contains(namePrefixKartTrack) || item.Contains(namePrefixRailAndRoad)) {
					string fileName = Path.GetFileName (item);
					#if UNITY_ANDROID
					if(item.Contains(".png")) continue;
					#endif
					retList.Add (fileName);
				}


			}

			return retList;
		}

		public static List<string> getAllCreatedRoadsOnlyName(){
			/* Get the complete list of the created roads, the file naming rule is trackType_unsaveName_timeStamp */
			string[] allFiles = CommonStaticData.getAllDirFiles();
			List<string> retList = new List<string>();

			foreach (var item in allFiles) {
				if (item.Contains (namePrefixRaceTrack) || item.Contains (namePrefixSimpleCityRoad) || item.Contains(namePrefixHQDRoad) || item.Contains(namePrefixKartTrack) || item.Contains(namePrefixRailAndRoad)) {
					string fileName = Path.GetFileName (item);
					string[] arr = fileName.Split ('_');
					#if UNITY_ANDROID
				    if(arr[1].Contains(".png")) continue;
					#endif
					retList.Add (arr[1]);
				}
			}

			return retList;
		}

		public static List<string> getSingleCreatedRoads(TrackTypeAPI trackType){
			string[] allFiles = CommonStaticData.getAllDirFiles();
			List<string> retList = new List<string>();
			string trackSpecificNamePrefix = string.Empty;

			switch (trackType) {
				case TrackTypeAPI.HQDRoad:
					trackSpecificNamePrefix = namePrefixHQDRoad;
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					trackSpecificNamePrefix = namePrefixRaceTrack;
					break;
				case TrackTypeAPI.SimpleCityRoad:
					trackSpecificNamePrefix = namePrefixSimpleCityRoad;
					break;
				case TrackTypeAPI.KartTrack:
					trackSpecificNamePrefix = namePrefixKartTrack;
					break;
				case TrackTypeAPI.RailAndRoad:
					trackSpecificNamePrefix = namePrefixRailAndRoad;
					break;
			}

			foreach (var item in allFiles) {
				if (item.Contains (trackSpecificNamePrefix)) {
					string fileName = Path.GetFileName (item);
					#if UNITY_ANDROID
				    if(item.Contains(".png")) continue;
					#endif
					retList.Add (fileName);
				}
			}

			return retList;
		}

		public static List<string> getSingleCreatedRoadsOnlyName(TrackTypeAPI trackType){
			string[] allFiles = CommonStaticData.getAllDirFiles();
			List<string> retList = new List<string>();
			string trackSpecificNamePrefix = string.Empty;

			switch (trackType) {
				case TrackTypeAPI.HQDRoad:
					trackSpecificNamePrefix = namePrefixHQDRoad;
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					trackSpecificNamePrefix = namePrefixRaceTrack;
					break;
				case TrackTypeAPI.SimpleCityRoad:
					trackSpecificNamePrefix = namePrefixSimpleCityRoad;
					break;
				case TrackTypeAPI.KartTrack:
					trackSpecificNamePrefix = namePrefixKartTrack;
					break;
				case TrackTypeAPI.RailAndRoad:
					trackSpecificNamePrefix = namePrefixRailAndRoad;
					break;
			}

			foreach (var item in allFiles) {
				if (item.Contains (trackSpecificNamePrefix)) {
					string fileName = Path.GetFileName (item);
					string[] arr = fileName.Split ('_');
					retList.Add (arr [1]);
				}
			}

			return retList;
		}

		public static List<string> getCompleteListOfTrackPartsDirty(string trackName, TrackTypeAPI type){
			/* Get the raw saved list of a track's elements (position index and name) */
			List<string> retList = null;


			switch (type) {
				case TrackTypeAPI.HQDRoad:
					if (CommonStaticData._fileExists (namePrefixHQDRoad + trackName)) {
						retList = CommonStaticData.getStringList (namePrefixHQDRoad + trackName);
					}
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					if (CommonStaticData._fileExists (namePrefixRaceTrack + trackName)) {
						retList = CommonStaticData.getStringList (namePrefixRaceTrack + trackName);
					}
					break;
				case TrackTypeAPI.SimpleCityRoad:
					if (CommonStaticData._fileExists (namePrefixSimpleCityRoad + trackName)) {
						retList = CommonStaticData.getStringList (namePrefixSimpleCityRoad + trackName);
					}
					break;
				case TrackTypeAPI.KartTrack:
					if (CommonStaticData._fileExists (namePrefixKartTrack + trackName)) {
						retList = CommonStaticData.getStringList (namePrefixKartTrack + trackName);
					}
					break;
				case TrackTypeAPI.RailAndRoad:
					if (CommonStaticData._fileExists (namePrefixRailAndRoad + trackName)) {
						retList = CommonStaticData.getStringList (namePrefixRailAndRoad + trackName);
					}
					break;
			}
			return retList;
		}

		public static List<TrackPartData> getCompleteListOfTrackParts(string trackName, TrackTypeAPI type){
			/* Get the complete list of a track's elements parsed into TrackPartData (position index and name) */
			List<TrackPartData> retList = null;
			List<string> tmpDirtyList;
			string trackNamePrefix = string.Empty;

			switch (type) {
				case TrackTypeAPI.HQDRoad:
					trackNamePrefix = namePrefixHQDRoad + trackName;
					break;
				case TrackTypeAPI.SimpleCityRoad:
					trackNamePrefix = namePrefixSimpleCityRoad + trackName;
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					trackNamePrefix = namePrefixRaceTrack + trackName;
					break;
				case TrackTypeAPI.KartTrack:
					trackNamePrefix = namePrefixKartTrack + trackName;
					break;
				case TrackTypeAPI.RailAndRoad:
					trackNamePrefix = namePrefixRailAndRoad + trackName;
					break;
			}

			if (CommonStaticData._fileExists (trackNamePrefix)) {
				retList = new List<TrackPartData> ();
				tmpDirtyList = CommonStaticData.getStringList (trackNamePrefix);
				for (int i = 0; i < tmpDirtyList.Count; i++) {
					TrackPartData d = new TrackPartData ();
					d.trackName = trackName;
					d.trackType = type;
					d.partPositionIdx = CommonStaticData.getValueBetweenChar ('(', ')', tmpDirtyList[i]);
					string[] tmpSec = tmpDirtyList [i].Split ('#');
					d.partName = tmpSec [1];
					retList.Add (d);
				}
			}
			return retList;
		}

		public static ExtraComponentOnRaceTrack getExtraComponentValueOnRaceTrack(string trackName){
			ExtraComponentOnRaceTrack retVal = new ExtraComponentOnRaceTrack();
			retVal.WantFences = false;
			retVal.WantLamp = false;
			retVal.WantLightOnLamp = false;
			retVal.WantTires = false;

			if (CommonStaticData._fileExists (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "fences":
							retVal.WantFences = true;
							break;
						case "tires":
							retVal.WantTires = true;
							break;
						case "lamp":
							retVal.WantLamp = true;
							break;
						case "lightOnLamp":
							retVal.WantLightOnLamp = true;
							break;
					}
				}
			}
			return retVal;
		}

		public static ExtraComponentOnHQDRoad getExtraComponentValueOnHQDRoad(string trackName){
			ExtraComponentOnHQDRoad retVal = new ExtraComponentOnHQDRoad();
			retVal.WantLampsOnHQDTrack = false;
			retVal.WantPropsOnHQDTrack = false;
			retVal.WantTrafficLightsOnHQDTrack = false;

			if (CommonStaticData._fileExists (namePrefixExtraComponentOnHQDRoad + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnHQDRoad + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "HQDLamps":
							retVal.WantLampsOnHQDTrack = true;
							break;
						case "HQDProps":
							retVal.WantPropsOnHQDTrack = true;
							break;
						case "HQDTrafficLights":
							retVal.WantTrafficLightsOnHQDTrack = true;
							break;
					}
				}
			}
			return retVal;
		}

		public static ExtraComponentOnKartTrack getExtraComponentValueOnKartTrack(string trackName){
			ExtraComponentOnKartTrack retVal = new ExtraComponentOnKartTrack();
			retVal.WantPropsOnKartTrack = false;
			retVal.WantRailOnKartTrack = false;
			retVal.WantTreesOnKartTrack = false;

			if (CommonStaticData._fileExists (namePrefixExtraComponentOnKartTrack + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnKartTrack + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "WantPropsOnKartTrack":
							retVal.WantPropsOnKartTrack = true;
							break;
						case "WantRailOnKartTrack":
							retVal.WantRailOnKartTrack = true;
							break;
						case "WantTreesOnKartTrack":
							retVal.WantTreesOnKartTrack = true;
							break;
					}
				}
			}
			return retVal;
		}

		public static string getCarStartingPointIdx(string trackName, TrackTypeAPI type){ 
			string retIdx = "0";
			switch (type) {
				case TrackTypeAPI.HQDRoad:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointHQDRoad + trackName)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointHQDRoad + trackName).Trim ();
					}
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointRaceTrak + trackName)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointRaceTrak + trackName).Trim();
					}
					break;
				case TrackTypeAPI.SimpleCityRoad:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointSimpleCityRoad + trackName)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointSimpleCityRoad + trackName).Trim();
					}
					break;
				case TrackTypeAPI.KartTrack:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointKartTrack + trackName)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointKartTrack + trackName).Trim();
					}
					break;
				case TrackTypeAPI.RailAndRoad:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointRailAndRoad + trackName)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointRailAndRoad + trackName).Trim();
					}
					break;
			}
			return retIdx;
		}

		public static string getCarStartingPointIdxUsingPrefixAndName(string trackName, TrackTypeAPI type){
			string retIdx = "0";
			string[] t = trackName.Split ('_');
			string unsafe_name = t [1];

			switch (type) {
				case TrackTypeAPI.HQDRoad:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointHQDRoad + unsafe_name)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointHQDRoad + unsafe_name).Trim ();
					}
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointRaceTrak + unsafe_name)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointRaceTrak + unsafe_name).Trim ();
					}
					break;
				case TrackTypeAPI.SimpleCityRoad:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointSimpleCityRoad + unsafe_name)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointSimpleCityRoad + unsafe_name).Trim ();
					}
					break;
				case TrackTypeAPI.KartTrack:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointKartTrack + unsafe_name)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointKartTrack + unsafe_name).Trim ();
					}
					break;
				case TrackTypeAPI.RailAndRoad:
					if (CommonStaticData._fileExists (namePrefixCarStartingPointRailAndRoad + unsafe_name)) {
						retIdx = CommonStaticData.readOneLineFromFile (namePrefixCarStartingPointRailAndRoad + unsafe_name).Trim ();
					}
					break;
			}
			Debug.Log("----------------------------------->> : " + trackName + " : " + unsafe_name + " : " + type + " namePrefixCarStartingPointRaceTrak : " + namePrefixCarStartingPointRaceTrak + " tmpRet : " + retIdx);
			return retIdx;
		}

		public static void setCarStartingPoint(string trackPerfixAndName, int val ,TrackTypeAPI type){
			Debug.Log("*************setCarStartingPoint : " + trackPerfixAndName + " type : " + type);
			string[] t = trackPerfixAndName.Split ('_');
			string unsafe_name = t [1];
			switch (type) {
				case TrackTypeAPI.HQDRoad:
					CommonStaticData.saveStringToFile (namePrefixCarStartingPointHQDRoad + unsafe_name, val.ToString ());
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					CommonStaticData.saveStringToFile (namePrefixCarStartingPointRaceTrak + unsafe_name, val.ToString ());
					break;
				case TrackTypeAPI.SimpleCityRoad:
					CommonStaticData.saveStringToFile (namePrefixCarStartingPointSimpleCityRoad + unsafe_name, val.ToString ());
					break;
				case TrackTypeAPI.KartTrack:
					CommonStaticData.saveStringToFile (namePrefixCarStartingPointKartTrack + unsafe_name, val.ToString ());
					break;
				case TrackTypeAPI.RailAndRoad:
					CommonStaticData.saveStringToFile (namePrefixCarStartingPointRailAndRoad + unsafe_name, val.ToString ());
					break;
			}
		}

		public static void createTrackImagesFromFile(string fileName, Sprite[] toDragImgList, string receiverSlotContainerNamePrefix, bool isDropReceiver, char charIdxSeparator, bool isReceiverImage, TrackTypeAPI type){
		List<string> tmpList = CommonStaticData.getStringList(fileName);
		for (int i = 0; i < tmpList.Count; i++) {
			string[] tmpSecond = tmpList[i].Split('#');
			string name = tmpSecond[1];
			string idxVal = CommonStaticData.getValueBetweenChar('(',')',tmpSecond[0]);
				Transform initialBlankSlot = GameObject.Find (receiverSlotContainerNamePrefix + "(" + idxVal + ")").transform;
				foreach (var item in toDragImgList) {
					if (isReceiverImage) {
						continue;
					} else {
						if (item.texture.name == name) {
						if (type == TrackTypeAPI.RailAndRoad) {
							initialBlankSlot.gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("RailAndRoadImages"+"/"+name);
						} else {
							initialBlankSlot.gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (name);
						}
						
							switch (type) {
							case TrackTypeAPI.RedAndYellowRaceTrack:
								initialBlankSlot.localScale = new Vector3 (1, 1, 1);
								if (initialBlankSlot.GetComponent<BoxCollider2D> ()) {
									initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (5.12f, 5.12f);
								}
								break;
							case TrackTypeAPI.SimpleCityRoad:
								initialBlankSlot.localScale = new Vector3 (2, 2, 2);
								if (initialBlankSlot.GetComponent<BoxCollider2D> ()) {
									initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (2.56f, 2.56f);
								}
								break;
							case TrackTypeAPI.HQDRoad:
								initialBlankSlot.localScale = new Vector3 (2, 2, 2);
								if (initialBlankSlot.GetComponent<BoxCollider2D> ()) {
									initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (2.56f, 2.56f);
								}
								break;
							case TrackTypeAPI.KartTrack:
								initialBlankSlot.localScale = new Vector3 (1, 1, 1);
								if (initialBlankSlot.GetComponent<BoxCollider2D> ()) {
									initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (5.12f, 5.12f);
								}
								break;
							case TrackTypeAPI.RailAndRoad:
								initialBlankSlot.localScale = new Vector3 (1, 1, 1);
								if (initialBlankSlot.GetComponent<BoxCollider2D> ()) {
									initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (5.12f, 5.12f);
								}
								break;
							}
					}
				}
			}
		}
	}

		public static void createTrackImagesFromFile(string fileName, GameObject[] toDragImgList, string receiverSlotContainerNamePrefix, bool isDropReceiver, char charIdxSeparator, bool isReceiverImage, TrackTypeAPI type){
			List<string> tmpList = CommonStaticData.getStringList(fileName);

			for (int i = 0; i < tmpList.Count; i++) {
				string[] tmpSecond = tmpList[i].Split('#');
				string name = tmpSecond[1];
				string idxVal = CommonStaticData.getValueBetweenChar('(',')',tmpSecond[0]);
				Transform initialBlankSlot = GameObject.Find (receiverSlotContainerNamePrefix + "(" + idxVal + ")").transform;
				foreach (var item in toDragImgList) {
					if (isReceiverImage) {
						if (item.gameObject.GetComponent<Image> ().sprite.texture.name == name) {
							GameObject newObj = GameObject.Instantiate (item.gameObject, item.transform.position, item.transform.rotation);
							newObj.transform.SetParent (initialBlankSlot);
							newObj.name = "propImage" + "(" + idxVal + ")";
							newObj.transform.localScale = new Vector3 (1, 1, 1);
							if (isDropReceiver) {
								newObj.GetComponent<BBDragHandler> ().renewImage = false;
							}
							break;
						}
					} else {
						if (item.gameObject.GetComponent<Image> ().sprite.texture.name == name) {
							if (type == TrackTypeAPI.RailAndRoad) {
								initialBlankSlot.gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("RailAndRoadImages"+"/"+name);
							} else {
								initialBlankSlot.gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (name);
							}
							initialBlankSlot.gameObject.GetComponent<BBOnCreateBaseController> ().isEmpty = false;
							switch (type) {
							case TrackTypeAPI.RedAndYellowRaceTrack:
								initialBlankSlot.localScale = new Vector3 (1, 1, 1);
								initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (5.12f, 5.12f);
								break;
							case TrackTypeAPI.SimpleCityRoad:
								initialBlankSlot.localScale = new Vector3 (2, 2, 2);
								initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (2.56f, 2.56f);
								break;
							case TrackTypeAPI.HQDRoad:
								initialBlankSlot.localScale = new Vector3 (2, 2, 2);
								initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (2.56f, 2.56f);
								break;
							case TrackTypeAPI.KartTrack:
								initialBlankSlot.localScale = new Vector3 (1, 1, 1);
								initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (5.12f, 5.12f);
								break;
							case TrackTypeAPI.RailAndRoad:
								initialBlankSlot.localScale = new Vector3 (1, 1, 1);
								initialBlankSlot.GetComponent<BoxCollider2D> ().size = new Vector2 (5.12f, 5.12f);
								break;
							}
						}
					}
				}

		}
	}

		public static void saveExtraComponentOnKartTrack(ExtraComponentOnKartTrack data, string trackName){
			Debug.Log ("saveExtraComponentOnKartTrack ---->>> : " + trackName);
			List<string> tmpList = new List<string> ();
			if (CommonStaticData._fileExists (namePrefixExtraComponentOnKartTrack + trackName)) {
				CommonStaticData.deleteFile (namePrefixExtraComponentOnKartTrack + trackName);
			}
			if (data.WantPropsOnKartTrack) {
				tmpList.Add ("WantPropsOnKartTrack");
			}
			if (data.WantRailOnKartTrack) {
				tmpList.Add ("WantRailOnKartTrack");
			}
			if (data.WantTreesOnKartTrack) {
				tmpList.Add ("WantTreesOnKartTrack");
			}
			if (tmpList.Count > 0) {
				CommonStaticData.saveStringList (tmpList, namePrefixExtraComponentOnKartTrack + trackName);
			}
		}

		public static void saveExtraComponentOnKartTrack(ExtraComponentOnKartTrack data, string trackName , bool usePrefixAndName){
			if (!usePrefixAndName) {
				saveExtraComponentOnKartTrack (data, trackName);
			} else {
				string[] t = trackName.Split ('_');
				List<string> tmpList = new List<string> ();

				if (CommonStaticData._fileExists (namePrefixExtraComponentOnKartTrack + t [1])) {
					CommonStaticData.deleteFile (namePrefixExtraComponentOnKartTrack + t [1]);
				}
				if (data.WantPropsOnKartTrack) {
					tmpList.Add ("WantPropsOnKartTrack");
				}
				if (data.WantRailOnKartTrack) {
					tmpList.Add ("WantRailOnKartTrack");
				}
				if (data.WantTreesOnKartTrack) {
					tmpList.Add ("WantTreesOnKartTrack");
				}
				if (tmpList.Count > 0) {
					CommonStaticData.saveStringList (tmpList, namePrefixExtraComponentOnKartTrack + t [1]);
				}
			}
		}

		public static void saveExtraComponentOnHQDRoad(ExtraComponentOnHQDRoad data, string trackName){
			List<string> tmpList = new List<string> ();
			if (CommonStaticData._fileExists (namePrefixExtraComponentOnHQDRoad + trackName)) {
				CommonStaticData.deleteFile (namePrefixExtraComponentOnHQDRoad + trackName);
			}
			if (data.WantLampsOnHQDTrack) {
				tmpList.Add ("HQDLamps");
			}
			if (data.WantPropsOnHQDTrack) {
				tmpList.Add ("HQDProps");
			}
			if (data.WantTrafficLightsOnHQDTrack) {
				tmpList.Add ("HQDTrafficLights");
			}
			if (tmpList.Count > 0) {
				CommonStaticData.saveStringList (tmpList, namePrefixExtraComponentOnHQDRoad + trackName);
			}
		}

		public static void saveExtraComponentOnHQDRoad(ExtraComponentOnHQDRoad data, string trackName , bool usePrefixAndName){
			if (!usePrefixAndName) {
				saveExtraComponentOnHQDRoad (data, trackName);
			} else {
				string[] t = trackName.Split ('_');
				List<string> tmpList = new List<string> ();

				if (CommonStaticData._fileExists (namePrefixExtraComponentOnHQDRoad + t [1])) {
					CommonStaticData.deleteFile (namePrefixExtraComponentOnHQDRoad + t [1]);
				}
				if (data.WantLampsOnHQDTrack) {
					tmpList.Add ("HQDLamps");
				}
				if (data.WantPropsOnHQDTrack) {
					tmpList.Add ("HQDProps");
				}
				if (data.WantTrafficLightsOnHQDTrack) {
					tmpList.Add ("HQDTrafficLights");
				}
				if (tmpList.Count > 0) {
					CommonStaticData.saveStringList (tmpList, namePrefixExtraComponentOnHQDRoad + t [1]);
				}
			}
		}

		public static void saveExtraComponentOnRaceTrack(ExtraComponentOnRaceTrack data, string trackName){
			List<string> tmpList = new List<string>();

			if (CommonStaticData._fileExists (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName)) {
				CommonStaticData.deleteFile (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName);
			}
			if (data.WantFences) {
				tmpList.Add ("fences");
			}
			if (data.WantLamp) {
				tmpList.Add ("lamp");
			}
			if (data.WantLightOnLamp) {
				tmpList.Add ("lightOnLamp");
			}
			if (data.WantTires) {
				tmpList.Add ("tires");
			}

			if (tmpList.Count > 0) {
				CommonStaticData.saveStringList (tmpList, namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName);
			}
		}
		
		public static void saveExtraComponentOnRaceTrack(ExtraComponentOnRaceTrack data, string trackName , bool usePrefixAndName){
			if (!usePrefixAndName) {
				saveExtraComponentOnRaceTrack (data, trackName);
			} else {
				string[] t = trackName.Split ('_');
				List<string> tmpList = new List<string> ();

				if (CommonStaticData._fileExists (namePrefixExtraComponentOnRedAndYellowRaceTrack + t [1])) {
					CommonStaticData.deleteFile (namePrefixExtraComponentOnRedAndYellowRaceTrack + t [1]);
				}
				if (data.WantFences) {
					tmpList.Add ("fences");
				}
				if (data.WantLamp) {
					tmpList.Add ("lamp");
				}
				if (data.WantLightOnLamp) {
					tmpList.Add ("lightOnLamp");
				}
				if (data.WantTires) {
					tmpList.Add ("tires");
				}

				if (tmpList.Count > 0) {
					CommonStaticData.saveStringList (tmpList, namePrefixExtraComponentOnRedAndYellowRaceTrack + t [1]);
				}
			}
		}

		public static void setExtraComponentOnKartTrack(Toggle t_trees, Toggle t_props, Toggle t_rail, string trackName){
			if (CommonStaticData._fileExists (namePrefixExtraComponentOnKartTrack + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnKartTrack + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "WantPropsOnKartTrack":
							t_props.isOn = true;
							break;
						case "WantRailOnKartTrack":
							t_rail.isOn = true;
							break;
						case "WantTreesOnKartTrack":
							t_trees.isOn = true;
							break;
					}
				}
			} else {
				t_rail.isOn = false;
				t_props.isOn = false;
				t_trees.isOn = false;
			}
		}

		public static void setExtraComponentOnKartTrack(out bool t_trees, out bool t_props, out bool t_rail, string trackName){
			t_rail = false;	t_props = false;t_trees = false;
			string[] t = trackName.Split ('_');
			if (t.Length > 1) {
				trackName = t [1];
			}
			if (CommonStaticData._fileExists (namePrefixExtraComponentOnKartTrack + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnKartTrack + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "WantPropsOnKartTrack":
							t_props = true;
							break;
						case "WantRailOnKartTrack":
							t_rail = true;
							break;
						case "WantTreesOnKartTrack":
							t_trees = true;
							break;
					}
				}
			} else {
				t_rail = false;
				t_props = false;
				t_trees = false;
			}
		}

		public static void setExtraComponentOnHQDRoad(Toggle t_lamps, Toggle t_props, Toggle t_trafficLights, string trackName){
			if (CommonStaticData._fileExists (namePrefixExtraComponentOnHQDRoad + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnHQDRoad + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "HQDLamps":
							t_lamps.isOn = true;
							break;
						case "HQDProps":
							t_props.isOn = true;
							break;
						case "HQDTrafficLights":
							t_trafficLights.isOn = true;
							break;
					}
				}
			} else {
				t_lamps.isOn = false;
				t_props.isOn = false;
				t_trafficLights.isOn = false;
			}
		}

		public static void setExtraComponentOnHQDRoad(out bool t_lamps, out bool t_props, out bool t_trafficLights, string trackName){
			t_lamps = false;	t_props = false;t_trafficLights = false;
			string[] t = trackName.Split ('_');
			if (t.Length > 1) {
				trackName = t [1];
			}
			if (CommonStaticData._fileExists (namePrefixExtraComponentOnHQDRoad + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnHQDRoad + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "HQDLamps":
							t_lamps = true;
							break;
						case "HQDProps":
							t_props = true;
							break;
						case "HQDTrafficLights":
							t_trafficLights = true;
							break;
					}
				}
			} else {
				t_lamps = false;
				t_props = false;
				t_trafficLights = false;
			}
		}

		public static void setExtraComponentOnTrackRace(Toggle t_lightOnLamps, Toggle t_lamps, Toggle t_fences, Toggle t_tires, string trackName){
			if (CommonStaticData._fileExists (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName)) {
				List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName);
				foreach (var item in tmpList) {
					switch (item) {
						case "fences":
							t_fences.isOn = true;
							break;
						case "tires":
							t_tires.isOn = true;
							break;
						case "lightOnLamp":
							t_lightOnLamps.isOn = true;
							break;
						case "lamp":
							t_lamps.isOn = true;
							break;
					}
				}
			} else {
				t_lamps.isOn = false;
				t_lightOnLamps.isOn = false;
				t_fences.isOn = false;
				t_tires.isOn = false;
			}
		}

	public static void setExtraComponentOnTrackRace(out bool t_lightOnLamps, out bool t_lamps, out bool t_fences, out bool t_tires, string trackName){
		t_lamps = false;	t_lightOnLamps = false;t_fences = false;t_tires=false;
		string[] t = trackName.Split ('_');
		if (t.Length > 1) {
			trackName = t [1];
		}
		if (CommonStaticData._fileExists (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName)) {
			List<string> tmpList = CommonStaticData.getStringList (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName);
			foreach (var item in tmpList) {
				switch (item) {
					case "fences":
						t_fences = true;
						break;
					case "tires":
						t_tires = true;
						break;
					case "lightOnLamp":
						t_lightOnLamps = true;
						break;
					case "lamp":
						t_lamps = true;
						break;
				}
			}
		} else {
			t_lamps = false;
			t_lightOnLamps = false;
			t_fences = false;
			t_tires = false;
		}
	}

		public static void deleteCompleteTracksFiles(TrackTypeAPI type, string trackName){
			Debug.Log ("deleteCompleteTracksFiles --> : " + type + " : " + trackName);
			switch (type) {
				case TrackTypeAPI.HQDRoad:
					CommonStaticData.deleteFile (namePrefixHQDRoad + trackName);
					if (CommonStaticData._fileExists (namePrefixExtraComponentOnHQDRoad + trackName)) {
						CommonStaticData.deleteFile (namePrefixExtraComponentOnHQDRoad + trackName);
					}
					if (CommonStaticData._fileExists (namePrefixCarStartingPointHQDRoad + trackName)) {
						CommonStaticData.deleteFile (namePrefixCarStartingPointHQDRoad + trackName);
					}
					break;
				case TrackTypeAPI.KartTrack:
					CommonStaticData.deleteFile (namePrefixKartTrack + trackName);
					if (CommonStaticData._fileExists (namePrefixExtraComponentOnKartTrack + trackName)) {
						CommonStaticData.deleteFile (namePrefixExtraComponentOnKartTrack + trackName);
					}
					if (CommonStaticData._fileExists (namePrefixCarStartingPointKartTrack + trackName)) {
						CommonStaticData.deleteFile (namePrefixCarStartingPointKartTrack + trackName);
					}
					break;
				case TrackTypeAPI.RedAndYellowRaceTrack:
					CommonStaticData.deleteFile (namePrefixRaceTrack + trackName);
					if (CommonStaticData._fileExists (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName)) {
						CommonStaticData.deleteFile (namePrefixExtraComponentOnRedAndYellowRaceTrack + trackName);
					}
					if (CommonStaticData._fileExists (namePrefixCarStartingPointRaceTrak + trackName)) {
						CommonStaticData.deleteFile (namePrefixCarStartingPointRaceTrak + trackName);
					}
					break;
				case TrackTypeAPI.SimpleCityRoad:
					CommonStaticData.deleteFile (namePrefixSimpleCityRoad + trackName);
					if (CommonStaticData._fileExists (namePrefixExtraComponentOnSimpleCityRoad + trackName)) {
						CommonStaticData.deleteFile (namePrefixExtraComponentOnSimpleCityRoad + trackName);
					}
					if (CommonStaticData._fileExists (namePrefixCarStartingPointSimpleCityRoad + trackName)) {
						CommonStaticData.deleteFile (namePrefixCarStartingPointSimpleCityRoad + trackName);
					}
					break;
				case TrackTypeAPI.RailAndRoad:
					CommonStaticData.deleteFile(namePrefixRailAndRoad + trackName);
					if (CommonStaticData._fileExists (namePrefixCarStartingPointRailAndRoad + trackName)) {
						CommonStaticData.deleteFile (namePrefixCarStartingPointRailAndRoad + trackName);
					}
					break;
			}
		}

	public static TrackTypeAPI getTrackTypeBasedOnPrefixName(string prefix, bool isWithUnderscoreSign){

		TrackTypeAPI retVal = TrackTypeAPI.Null;

		if (isWithUnderscoreSign) {
			switch (prefix) {
			case namePrefixHQDRoad: retVal = TrackTypeAPI.HQDRoad;
				break;
			case namePrefixKartTrack: retVal = TrackTypeAPI.KartTrack;
				break;
			case namePrefixRaceTrack: retVal = TrackTypeAPI.RedAndYellowRaceTrack;
				break;
			case namePrefixSimpleCityRoad: retVal = TrackTypeAPI.SimpleCityRoad;
				break;
			case namePrefixRailAndRoad: retVal = TrackTypeAPI.RailAndRoad;
				break;
			}
		} else {
			switch (prefix) {
			case namePrefixHQDRoadNoUnderscore: retVal = TrackTypeAPI.HQDRoad;
				break;
			case namePrefixKartTrackNoUnderscore: retVal = TrackTypeAPI.KartTrack;
				break;
			case namePrefixRaceTrackNoUnderscore: retVal = TrackTypeAPI.RedAndYellowRaceTrack;
				break;
			case namePrefixSimpleCityRoadNoUnderscore: retVal = TrackTypeAPI.SimpleCityRoad;
				break;
			case namePrefixRailAndRoadNoUnderscore: retVal = TrackTypeAPI.RailAndRoad;
				break;
			}
		}

		return retVal;
	}

	}
}
