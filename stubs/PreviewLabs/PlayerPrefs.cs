// A small working replacement for PreviewLabs' file-based PlayerPrefs: whole numbers kept as
// "key=value" lines in PlayerPrefs.txt under Application.persistentDataPath, read at first use (and
// again when that path changes) and written by Flush.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (path != file)
			{
				file = path;
				values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
			return values;
		}

		public static bool HasKey(string key) => Values().ContainsKey(key);
		public static int GetInt(string key) => Values().GetValueOrDefault(key);
		public static void SetInt(string key, int value) => Values()[key] = value;

		public static void Flush()
		{
			string[] lines = Values().Select(p => p.Key + "=" + p.Value).ToArray();
			File.WriteAllLines(file, lines);
		}
	}
}
