using System.IO;
using UnityEngine;

public class DataManager : MonoBehaviour
{
	public static DataManager Instance;

	public string selectedFileName;

	public string selectedThumb;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// The file's bytes, or null when no file is there.
	/// </summary>
	public byte[] FileReaderBytes (string path)
	{
		if (!File.Exists (path))
			return null;
		return File.ReadAllBytes (path);
	}
}
