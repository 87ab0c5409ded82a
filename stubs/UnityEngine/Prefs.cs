// Stand-in for Unity's engine API (PlayerPrefs and Random): prefs kept in memory and saved as key<TAB>value lines to the host's file; a seedable random source.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		internal static string file;

		public static string GetString(string key)
		{
			return values.GetValueOrDefault(key, "");
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		public static void Save()
		{
			if (string.IsNullOrEmpty(file))
			{
				return;
			}
			string full = Path.GetFullPath(file);
			Directory.CreateDirectory(Path.GetDirectoryName(full));
			File.WriteAllText(full, string.Concat(values.OrderBy(pair => pair.Key, StringComparer.Ordinal).Select(pair => pair.Key + "\t" + pair.Value + "\n")));
		}

		internal static void Load(string path)
		{
			values.Clear();
			file = path;
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t', 2);
				values[parts[0]] = parts[1];
			}
		}
	}

	public static class Random
	{
		internal const int DefaultSeed = 1;
		private static System.Random source = new System.Random(DefaultSeed);

		internal static void Seed(int seed)
		{
			source = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			return max > min ? source.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float) (source.Next(0, 16777217) / 16777216.0);
		}
	}
}
