using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Loose utilities: files, hashes, JSON and the scales of the stats bars.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Deletes the folder with everything in it; if it does not exist it does nothing.
	/// </summary>
	public static void DeleteDirectory(string path)
	{
		if (Directory.Exists(path))
			Directory.Delete(path, true);
	}

	/// <summary>
	/// MD5 of the text, in hexadecimal (used as a file name).
	/// </summary>
	public static string Md5Sum(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}

	/// <summary>
	/// Reads a value written in JSON (for example "256").
	/// </summary>
	public static T GetFromJson<T>(string json)
	{
		return System.Text.Json.JsonSerializer.Deserialize<T>(json);
	}

	/// <summary>
	/// Scale of a bar for the value: returns the power of 10 above it and leaves the one below in min
	/// (5500 gives min 1000 and maximum 10000; below 10, min 0 and maximum 10).
	/// </summary>
	public static float GetMaxForNum(float value, out float min)
	{
		if (value < 10f)
		{
			min = 0f;
			return 10f;
		}
		min = Mathf.Pow(10f, Mathf.Floor(Mathf.Log10(value)));
		return min * 10f;
	}
}
