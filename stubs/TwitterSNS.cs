// Stand-in for the TwitterSNS plug-in and the Twitter service behind it. No network: login always
// succeeds, posts are kept in a list, and every answer comes through TwitterSNSAgent's events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TwitterSNS
{
	static TwitterSNS instance;
	bool loggedIn;

	/// <summary>What was posted or followed, in place of the service's timeline.</summary>
	public readonly List<string> posts = new List<string> ();

	public static TwitterSNS Instance ()
	{
		return instance ?? (instance = new TwitterSNS ());
	}

	public void Login ()
	{
		loggedIn = true;
		TwitterSNSAgent.OnLogin ();
	}

	public void Logout ()
	{
		loggedIn = false;
		TwitterSNSAgent.OnLogout ();
	}

	public bool IsUserLoggedIn ()
	{
		return loggedIn;
	}

	public void PostMessage (string text)
	{
		TwitterSNSAgent.OnMessage (Keep (text));
	}

	public void PostMessage (string text, string link)
	{
		TwitterSNSAgent.OnMessage (Keep (text + " " + link));
	}

	public void PostScreenShot (string description)
	{
		TwitterSNSAgent.OnScreenShot (Keep (description));
	}

	public void PostImage (byte[] image, string description)
	{
		TwitterSNSAgent.OnImage (image == null || image.Length == 0 ? "no image to post" : Keep (description));
	}

	public void FollowUser (string screenName)
	{
		TwitterSNSAgent.OnFollow (screenName, Keep ("follow @" + screenName));
	}

	/// <summary>Null when the post is kept, else the reason it fails.</summary>
	string Keep (string post)
	{
		if (!loggedIn)
			return "user is not logged in";
		posts.Add (post);
		return null;
	}
}

public static class TwitterSNSAgent
{
#pragma warning disable CS0067 // the user info and timeline requests are not among the called members
	public static event Action OnUserLoggedIn, OnUserLoggedOut, OnScreenShotPosted, OnMessagePosted, OnImagePosted;
	public static event Action<string> OnUserFailedToLogIn, OnFailedToPostScreenShot, OnFailedToPostMessage,
		OnFailedToGetUserInfo, OnFailedToGetUserTimelineData, OnFailedToPostImage, OnUserFollowed;
	public static event Action<string, string> OnFailedToFollowUser;
	public static event Action<TwitterUserInfo> OnUserInfoArrived;
	public static event Action<List<TwitterTimelineStatus>> OnUserTimelineDataArrived;

	/// <summary>The first call sets found and keeps go across level loads; a later one destroys go.</summary>
	public static void RetainGameObject (ref bool found, GameObject go, object options)
	{
		if (found) {
			UnityEngine.Object.Destroy (go);
			return;
		}
		found = true;
		UnityEngine.Object.DontDestroyOnLoad (go);
	}

	internal static void OnLogin () => OnUserLoggedIn?.Invoke ();
	internal static void OnLogout () => OnUserLoggedOut?.Invoke ();
	internal static void OnMessage (string err) => Answer (err, OnMessagePosted, OnFailedToPostMessage);
	internal static void OnScreenShot (string err) => Answer (err, OnScreenShotPosted, OnFailedToPostScreenShot);
	internal static void OnImage (string err) => Answer (err, OnImagePosted, OnFailedToPostImage);
	internal static void OnFollow (string screenName, string err) => Answer (err, () => OnUserFollowed?.Invoke (screenName), e => OnFailedToFollowUser?.Invoke (screenName, e));

	/// <summary>Raises the success event, or the failure event with err when it is set.</summary>
	static void Answer (string err, Action done, Action<string> failed)
	{
		if (err == null)
			done?.Invoke ();
		else
			failed?.Invoke (err);
	}
}

public class TwitterTimelineStatus
{
	public string id, dateCreated, text;
}

public class TwitterUserInfo
{
	public string id, screenName;
}
