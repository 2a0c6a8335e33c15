/*
 * Shows a single leaderboard panel that is loaded from Resources when first needed. The panel
 * registers its canvas with UIManager so it sits in front of other windows, and the Escape key
 * closes it only when it is the topmost window. Opening the panel pauses the app through AppInfo.
 * The panel can also share the real user's score to Facebook and Twitter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Facebook.Unity;
using Twitter;

public class MultiplayerPanel : MonoBehaviour {

	private const string PREFAB_NAME = "MultiplayerPanel";
	public static MultiplayerPanel Instance;
	/// <summary>
	/// The canvas is static and assigned in Awake, so the static methods can reach it.
	/// </summary>
	static Canvas canvas;

	static FacebookDelegate<IShareResult> shareDelegate;
	static PostTweetCallback postTweetCallback;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;						
		}
		else
		{
			// A second copy is destroyed, and canvas is then set from the surviving Instance.
			Destroy(this.gameObject);			
		}

		canvas = Instance.GetComponent<Canvas> ();
		UIManager.SetToFront (canvas);
	}

	void Update()
	{
		if (UIManager.isTopWindow (canvas)) 
		{
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				Close ();
			}
		}
	}

	public static void ShowLeaderboard()
	{
		if (Instance == null)
		{			
			MultiplayerPanel prefab = Resources.Load<MultiplayerPanel>(PREFAB_NAME);
			if (prefab != null)
			{				
				// Instantiate runs Awake at once, so canvas is assigned before SetToFront is
				// called below.
				Instance = Instantiate (prefab);
			}
			else
			{
				Debug.LogError ("[MultiplayerPanel] Missing prefab");
			}
		}

		//paused
		AppInfo.Instance.Pause = true;
		UIManager.SetToFront (canvas);
	}

	public static void CloseLeaderBoard()
	{
		if (Instance != null) 
		{
			Instance.Close ();			
			UIManager.Remove (canvas);
		}

	}

	public void Sharing()
	{
		// The same score goes into two localized texts, one for each network, and both callbacks
		// only print.
		SharingUI.Instance.Show(
			XLocalization.Get("Your score") + " " + Multiplayer.Users.ScoreRealUser.ToString(),
			String.Empty,
			String.Empty,
			XLocalization.Get("My score in this game") + " " + Multiplayer.Users.ScoreRealUser.ToString(),
			(IShareResult result) => {
				print ("Facebook sharing complete");					
			},
			(bool success) => {
				print ("Twitter sharing complete");
			}
			);
	}

	public void AchievementsButton()
	{
		if (AchievementsUI.Instance != null) 
		{
			AchievementsUI.Instance.ShowProfileWindow ();
		}
	}

	public void Close()
	{
		UIManager.Remove (canvas);
		Destroy (this.gameObject);
	}

}
