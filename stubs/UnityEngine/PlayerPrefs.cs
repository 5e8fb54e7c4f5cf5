// Stand-in for the Unity engine's PlayerPrefs (Unity does not run here): the values are kept in
// a plain text file in the working folder, a "key<TAB>value" line each, so that they survive
// between runs.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string> ();
					if (File.Exists (FileName))
					{
						foreach (string line in File.ReadAllLines (FileName))
						{
							string[] pair = line.Split ('\t', 2);
							values[pair[0]] = pair[1];
						}
					}
				}
				return values;
			}
		}

		static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add (pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines (FileName, lines);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Values.TryGetValue (key, out string value) && int.TryParse (value, out int number) ? number : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Values.TryGetValue (key, out string value) ? value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Values[key] = value;
			Save ();
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}
	}
}
