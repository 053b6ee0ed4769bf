/*
 * Keeps one instance in Instance across level loads, with Loading as a public flag.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
	public static SceneManager Instance;

	public bool Loading;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
