/*
 * Test screen for the TwitterSNS singleton. OnGUI draws eight buttons in a three-column grid, each
 * calling one TwitterSNS action or logging the login state; Post Image first downloads an image
 * and then posts its bytes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TwitterSNSTest : MonoBehaviour {


	/// <summary>
	/// The arithmetic is integer, since Mathf.Min on two ints returns an int. A 1080 by 1920 screen
	/// gives (1080 - 40) / 3 = 346, leaving 10-pixel gaps between columns at x 10, 20 + w and 30 +
	/// 2w.
	/// </summary>
	private float _buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40) / 3;
	private float _buttonHeight = 60;

	void OnGUI() {
		if (GUI.Button(new Rect(10, 10, _buttonWidth, _buttonHeight), "Post Message\n(Without Link)")) {
			// Random.value makes the text of each test message different.
			TwitterSNS.Instance ().PostMessage("This is a test message. (TEST MSGID: " + Random.value + ")");
		}
		if (GUI.Button(new Rect(20 + _buttonWidth, 10, _buttonWidth, _buttonHeight), "Post Message\n(With Link)")) {
			TwitterSNS.Instance().PostMessage("Cool unity3d plugins here. (TEST MSGID: " + Random.value + ")", "http://www.neatplug.com");
		}
		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 10, _buttonWidth, _buttonHeight), "Post ScreenShot")) {
			TwitterSNS.Instance().PostScreenShot("ScreenShot Description");
		}
		if (GUI.Button(new Rect(10, 80, _buttonWidth, _buttonHeight), "Post Image")) {
			StartCoroutine( LoadImageFromWeb( "http://www.neatplug.com/img/neatplug-app-icon.png" ) );
		}
		if (GUI.Button(new Rect(20 + _buttonWidth, 80, _buttonWidth, _buttonHeight), "Follow User")) {
			TwitterSNS.Instance().FollowUser("neatplug");
		}
		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 80, _buttonWidth, _buttonHeight), "Login")) {
			TwitterSNS.Instance().Login();
		}
		if (GUI.Button(new Rect(10, 150, _buttonWidth, _buttonHeight), "Logout")) {
			TwitterSNS.Instance().Logout();
		}
		if (GUI.Button(new Rect(20 + _buttonWidth, 150, _buttonWidth, _buttonHeight), "Is User Logged In?")) {
			Debug.Log("TwitterSNS.Instance().IsUserLoggedIn(): " + TwitterSNS.Instance().IsUserLoggedIn());
		}
	}

	void Update() {
		// On Android, the back key also arrives as Escape.
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
	}

	IEnumerator LoadImageFromWeb(string url) {
		WWW www = new WWW( url );
		yield return www;
		// A failed download is logged and nothing is posted.
		if (www.error != null) {
			Debug.Log("LoadImageFromWeb failed: " + www.error);
			yield break;
		}
		byte[] imgBytes = www.bytes;
		TwitterSNS.Instance().PostImage(imgBytes, "Image description");
	}
}
