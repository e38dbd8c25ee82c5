// Stand-in for PlayerPrefsX (array helpers): arrays kept as one PlayerPrefs string of invariant numbers.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	static float[] Read(string key) =>
		PlayerPrefs.GetString(key).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, Inv)).ToArray();

	/// <summary>
	/// Stores space-separated numbers, unlike PlayerPrefsX, which keeps arrays as Base64 bytes, so
	/// neither can read what the other saved.
	/// </summary>
	static void Write(string key, float[] values) =>
		PlayerPrefs.SetString(key, string.Join(" ", values.Select(v => v.ToString(Inv))));

	/// <summary>defaultSize copies of defaultValue when the key is absent.</summary>
	public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) =>
		PlayerPrefs.HasKey(key) ? Read(key) : Enumerable.Repeat(defaultValue, defaultSize).ToArray();

	public static Vector3[] GetVector3Array(string key, Vector3 defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		var f = Read(key);
		var result = new Vector3[f.Length / 3];
		for (int i = 0; i < result.Length; i++) result[i] = new Vector3(f[3 * i], f[3 * i + 1], f[3 * i + 2]);
		return result;
	}

	public static void SetFloatArray(string key, float[] values) => Write(key, values);

	public static void SetVector3Array(string key, Vector3[] values) =>
		Write(key, values.SelectMany(v => new[] { v.x, v.y, v.z }).ToArray());
}
