// Stand-in for Unity's PlayerPrefs: whole numbers by key, kept in a text file (one "key<TAB>value" a
// line) so that they outlive the program, as on a phone. A missing key reads 0.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		/// <summary>The file of the store; setting it reads what the file holds.</summary>
		public static string Path {
			get { return path; }
			set {
				path = value;
				values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
			}
		}

		public static IEnumerable<KeyValuePair<string, int>> All {
			get { return values.OrderBy (p => p.Key, System.StringComparer.Ordinal); }
		}

		public static int GetInt (string key) {
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
			if (path != null)
				File.WriteAllLines (path, values.Select (p => p.Key + "\t" + p.Value));
		}
	}
}
