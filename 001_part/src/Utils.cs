using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Utilidades sueltas: ficheros, hashes, JSON y escalas de las barras de estadísticas.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Borra la carpeta con todo lo que tenga; si no existe no hace nada.
	/// </summary>
	public static void DeleteDirectory(string path)
	{
		if (Directory.Exists(path))
			Directory.Delete(path, true);
	}

	/// <summary>
	/// MD5 del texto, en hexadecimal (se usa como nombre de fichero).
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
	/// Lee un valor escrito en JSON (por ejemplo "256").
	/// </summary>
	public static T GetFromJson<T>(string json)
	{
		return System.Text.Json.JsonSerializer.Deserialize<T>(json);
	}

	/// <summary>
	/// Escala de una barra para el valor: devuelve la potencia de 10 por encima y deja en min la
	/// de debajo (5500 da min 1000 y máximo 10000; por debajo de 10, min 0 y máximo 10).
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
