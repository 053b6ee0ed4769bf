/*
 * Logs the outcome of asynchronous Twitter operations (login, logout, posting screenshots, images
 * and messages, fetching user info and timelines, following users) to the Unity console. Awake
 * hands this GameObject and the static _instanceFound flag to TwitterSNSAgent and calls
 * TwitterSNS.Instance(). OnEnable then subscribes one handler to each static TwitterSNSAgent
 * event, and OnDisable removes the same set. Each handler writes its message only while debug is
 * true.
 */
using UnityEngine;
using System.Collections.Generic;

/** This class is listener of TwitterSNS. You can recieve the result of asynchronous APIs with this class.
  */
public class TwitterSNSListener : MonoBehaviour
{
	/** Whether enable debug log output or not. */
	public bool debug = true;

	/** This class should be singleton. */
	static bool _instanceFound = false;

	/// <summary>
	/// _instanceFound is passed by ref, so TwitterSNSAgent may change the shared static flag; this
	/// happens before the agent is started below.
	/// </summary>
	void Awake() 
	{
		TwitterSNSAgent.RetainGameObject( ref _instanceFound, gameObject, null );

		// Init twitter agent.
		TwitterSNS.Instance();
	}

	/// <summary>
	/// These are static events, which hold a reference to this component until it is removed. Every
	/// event added here must also be removed in OnDisable, or a disabled or destroyed listener
	/// keeps being called.
	/// </summary>
	void OnEnable() 
	{ 
		// Register Events
		TwitterSNSAgent.OnUserLoggedIn += OnUserLoggedIn;
		TwitterSNSAgent.OnUserFailedToLogIn += OnUserFailedToLogIn;
		TwitterSNSAgent.OnUserLoggedOut += OnUserLoggedOut;
		TwitterSNSAgent.OnScreenShotPosted += OnScreenShotPosted;
		TwitterSNSAgent.OnFailedToPostScreenShot += OnFailedToPostScreenShot;
		TwitterSNSAgent.OnMessagePosted += OnMessagePosted;
		TwitterSNSAgent.OnFailedToPostMessage += OnFailedToPostMessage;
		TwitterSNSAgent.OnUserInfoArrived += OnUserInfoArrived;
		TwitterSNSAgent.OnFailedToGetUserInfo += OnFailedToGetUserInfo;
		TwitterSNSAgent.OnUserTimelineDataArrived += OnUserTimelineDataArrived;
		TwitterSNSAgent.OnFailedToGetUserTimelineData += OnFailedToGetUserTimelineData;
		TwitterSNSAgent.OnImagePosted += OnImagePosted;
		TwitterSNSAgent.OnFailedToPostImage += OnFailedToPostImage;
		TwitterSNSAgent.OnUserFollowed += OnUserFollowed;
		TwitterSNSAgent.OnFailedToFollowUser += OnFailedToFollowUser;
	} 

	/// <summary>
	/// Mirrors OnEnable line for line, so re-enabling the component does not register any handler
	/// twice.
	/// </summary>
	void OnDisable() 
	{ 
		// Remove Events
		TwitterSNSAgent.OnUserLoggedIn -= OnUserLoggedIn;
		TwitterSNSAgent.OnUserFailedToLogIn -= OnUserFailedToLogIn;
		TwitterSNSAgent.OnUserLoggedOut -= OnUserLoggedOut;
		TwitterSNSAgent.OnScreenShotPosted -= OnScreenShotPosted;
		TwitterSNSAgent.OnFailedToPostScreenShot -= OnFailedToPostScreenShot;
		TwitterSNSAgent.OnMessagePosted -= OnMessagePosted;
		TwitterSNSAgent.OnFailedToPostMessage -= OnFailedToPostMessage;
		TwitterSNSAgent.OnUserInfoArrived -= OnUserInfoArrived;
		TwitterSNSAgent.OnFailedToGetUserInfo -= OnFailedToGetUserInfo;
		TwitterSNSAgent.OnUserTimelineDataArrived -= OnUserTimelineDataArrived;
		TwitterSNSAgent.OnFailedToGetUserTimelineData -= OnFailedToGetUserTimelineData;
		TwitterSNSAgent.OnImagePosted -= OnImagePosted;
		TwitterSNSAgent.OnFailedToPostImage -= OnFailedToPostImage;
		TwitterSNSAgent.OnUserFollowed -= OnUserFollowed;
		TwitterSNSAgent.OnFailedToFollowUser -= OnFailedToFollowUser;
	} 

	/// <summary>
	/// Success handlers take no arguments and only log. The debug flag is checked on each call, so
	/// it can be switched at run time.
	/// </summary>
	void OnUserLoggedIn()
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnUserLoggedIn() Fired." );
	}

	/// <summary>
	/// Failure handlers receive the error text from the agent and append it to the log line.
	/// </summary>
	void OnUserFailedToLogIn( string err )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnUserFailedToLogIn() Fired. Error: " + err );
	}

	void OnUserLoggedOut()
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnUserLoggedOut() Fired." );
	}

	void OnScreenShotPosted()
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnScreenShotPosted() Fired." );
	}

	void OnFailedToPostScreenShot( string err )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnFailedToPostScreenShot() Fired. Error: " + err );
	}

	void OnImagePosted()
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnImagePosted() Fired." );
	}

	void OnFailedToPostImage( string err )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnFailedToPostImage() Fired. Error: " + err );
	}

	void OnMessagePosted()
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnMessagePosted() Fired." );
	}

	void OnFailedToPostMessage( string err )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnFailedToPostMessage() Fired. Error: " + err );
	}

	/// <summary>
	/// When debug is on, logs one line per status with its index, id, creation date and text. A
	/// null list logs only the header line, and an empty one logs nothing after it.
	/// </summary>
	void OnUserTimelineDataArrived( List<TwitterTimelineStatus> statuses )
	{
		if ( debug )
		{
			Debug.Log( GetType().ToString() + " - OnUserTimelineDataArrived() Fired." );
			
			// Display all status info.
			if ( statuses != null )
			{
				for ( int i = 0; i < statuses.Count; i++ )
				{
					Debug.Log( "StatusInfo[" + i + "]: id -> " + statuses[ i ].id + ", dateCreated -> " + statuses[ i ].dateCreated + ", text -> " + statuses[ i ].text );
				}
			}
		}
	}

	void OnFailedToGetUserTimelineData( string err )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnFailedToGetUserTimelineData() Fired. Error: " + err );
	}

	/// <summary>
	/// Only the id and screenName of the arrived user info are logged.
	/// </summary>
	void OnUserInfoArrived( TwitterUserInfo userInfo )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnUserInfoArrived Fired. id -> " + userInfo.id + ", screenName -> " + userInfo.screenName );
	}

	void OnFailedToGetUserInfo( string err )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnFailedToGetUserInfo() Fired. Error: " + err );
	}

	void OnUserFollowed( string userScreenName )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnUserFollowed() Fired. userScreenName: " + userScreenName );
	}

	/// <summary>
	/// Unlike the other failure handlers, this one also gets the screen name of the user it tried
	/// to follow.
	/// </summary>
	void OnFailedToFollowUser( string userScreenName, string err )
	{
		if ( debug )
			Debug.Log( GetType().ToString() + " - OnFailedToFollowUser() Fired. userScreenName -> " + userScreenName + ", Error -> " + err );
	}
}
