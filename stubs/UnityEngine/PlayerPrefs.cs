// Stand-in for the engine (UnityEngine): PlayerPrefs, kept in the file named by PLAYERPREFS_FILE.
using System;
using System.Collections.Generic;
using System.Globalization;
using IOFile = System.IO.File;

namespace UnityEngine
{
	/// <summary>File format: one key a line, "key TAB type(f|s) TAB value", invariant culture.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string FileName => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		static Dictionary<string, object> D
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (!string.IsNullOrEmpty(FileName) && IOFile.Exists(FileName))
					foreach (var line in IOFile.ReadAllLines(FileName))
					{
						var p = line.Split('\t', 3);
						if (p.Length < 3) continue;
						data[p[0]] = p[1] == "f" ? float.Parse(p[2], Inv) : (object)p[2];
					}
				return data;
			}
		}

		public static bool HasKey(string key) => D.ContainsKey(key);
		public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetFloat(string key, float value) => D[key] = value;
		public static void SetString(string key, string value) => D[key] = value ?? "";

		/// <summary>Writes every key to PLAYERPREFS_FILE when that variable is set.</summary>
		public static void Save()
		{
			if (string.IsNullOrEmpty(FileName)) return;
			var lines = new List<string>();
			foreach (var kv in D)
			{
				string t = kv.Value is float ? "f" : "s";
				lines.Add(kv.Key + "\t" + t + "\t" + Convert.ToString(kv.Value, Inv));
			}
			IOFile.WriteAllLines(FileName, lines);
		}
	}
}
