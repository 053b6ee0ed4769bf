/*
 * Clears SceneManager's running coroutines and loading flag, then loads the CategorySelection
 * scene when the start button is tapped.
 */
using UnityEngine;

public class StartApp : MonoBehaviour
{
	public GameObject start;

	void Start()
	{
		SceneManager.Instance.StopAllCoroutines ();
		SceneManager.Instance.Loading = false;
		start.GetComponent<Button> ().CallOnTouchUpInside (OnStart);
	}

	void OnStart()
	{
		Application.LoadLevel ("CategorySelection");
	}
}
