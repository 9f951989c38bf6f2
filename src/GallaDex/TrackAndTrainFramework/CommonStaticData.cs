using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GallaDex.TrackAndTrainFramework
{
	/// <summary>
	/// The saved-track files in Application.persistentDataPath, keyed by their whole file name.
	/// </summary>
	public class CommonStaticData {

		static string filePath(string name){
			return Path.Combine (Application.persistentDataPath, name);
		}

		public static string[] getAllDirFiles(){
			return Directory.GetFiles (Application.persistentDataPath);
		}

		public static bool _fileExists(string name){
			return File.Exists (filePath (name));
		}

		public static List<string> getStringList(string name){
			return File.ReadAllLines (filePath (name)).ToList ();
		}

		public static void saveStringList(List<string> list, string name){
			File.WriteAllLines (filePath (name), list);
		}

		public static void saveStringToFile(string name, string value){
			File.WriteAllText (filePath (name), value);
		}

		public static string readOneLineFromFile(string name){
			return File.ReadLines (filePath (name)).First ();
		}

		public static void deleteFile(string name){
			File.Delete (filePath (name));
		}

		/// <summary>
		/// The text between the first open and the next close: "slot(12)#straight" gives "12".
		/// </summary>
		public static string getValueBetweenChar(char open, char close, string text){
			int start = text.IndexOf (open) + 1;
			return text.Substring (start, text.IndexOf (close, start) - start);
		}
	}
}
