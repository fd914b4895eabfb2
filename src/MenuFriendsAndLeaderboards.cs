/*
 * Builds a scrollable list of friend rows by cloning template row objects, and handles leaving the
 * menu. Start wires click handlers on the four buttons and then creates the rows once; Show resets
 * the scroll to the top and logs a page view each time the menu opens. Both the Back button and
 * OnBackButtonPressed go through BackButtonOnClick, which runs AnimatedHide and then pops this
 * menu from NMenuManager. The handlers for the two leaderboard buttons have empty bodies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuFriendsAndLeaderboards : IMenu
{
	/// <summary>
	/// Groups the objects cloned for one friend row.
	/// </summary>
	private class FriendData
	{
		public tk2dTextMesh Name;

		public tk2dSprite BackgroundPanel;

		public GameObject RunsPanel;

		public GameObject RunsCompletePanel;

		public tk2dTextMesh RunsCompleteFrontText;

		public tk2dTextMesh RunsCompleteBackText;

		public tk2dTextMesh RunsFrontText;

		public tk2dTextMesh RunsBackText;

		public GameObject FacebookImage;
	}

	private class LeaderboardData
	{
		public tk2dTextMesh Position;

		public tk2dTextMesh Name;

		public tk2dTextMesh Score;
	}

	/// <summary>
	/// Vertical distance in world units between consecutive rows, also used to extend the scroll
	/// content length.
	/// </summary>
	private const float ScrollSpacing = 0.2f;

	public tk2dUIItem Back;

	public tk2dUIItem Friends;

	public tk2dUIItem LocalLeaderboards;

	public tk2dUIItem GlobalLeaderboards;

	public tk2dUIScrollableArea FriendsScroll;

	public tk2dTextMesh FriendsName;

	public tk2dSprite BackgroundPanel1;

	public tk2dSprite BackgroundPanel2;

	public GameObject RunsPanel;

	public GameObject RunsCompletePanel;

	public GameObject FacebookImage;

	public tk2dTextMesh RunsCompleteFrontText;

	public tk2dTextMesh RunsCompleteBackText;

	public tk2dTextMesh RunsFrontText;

	public tk2dTextMesh RunsBackText;

	private FriendData[] FriendsData;

	public GameObject FriendsScrollObject;

	public Transform FriendsParent;

	/// <summary>
	/// Checked by BackButtonOnClick so a second hide is not started while one is marked as running.
	/// </summary>
	private bool m_Animating;

	private void Start()
	{
		Back.OnClick += BackButtonOnClick;
		Friends.OnClick += FriendsOnClick;
		GlobalLeaderboards.OnClick += GlobalLeaderboardsOnClick;
		LocalLeaderboards.OnClick += LocalLeaderboardsOnClick;
		FriendsScrollObject.SetActive(true);
		FriendsData = new FriendData[40];
		SetupFriends();
	}

	public override void Show()
	{
		base.Show();
		GoogleAnalytics.Instance.LogPageView("Friends");
		// Resets the scroll without raising scroll events, so reopening the menu starts at the
		// first row.
		FriendsScroll.SetScrollPercentWithoutEvent(0f);
	}

	/// <summary>
	/// Clones every template for each of 43 rows and moves row i down by ScrollSpacing * i; for
	/// example, row 3 sits 0.6 units below its templates.
	/// </summary>
	private void SetupFriends()
	{
		int rowCount = 43;
		for (int i = 0; i < rowCount; i++)
		{
			FriendData friendData = new FriendData();
			friendData.Name = (tk2dTextMesh)UnityEngine.Object.Instantiate(FriendsName);
			// Odd rows clone BackgroundPanel1 and even rows clone BackgroundPanel2, but every
			// background is positioned from BackgroundPanel1's position.
			friendData.BackgroundPanel = (tk2dSprite)UnityEngine.Object.Instantiate((i % 2 == 1) ? BackgroundPanel1 : BackgroundPanel2);
			friendData.RunsPanel = (GameObject)UnityEngine.Object.Instantiate(RunsPanel);
			friendData.RunsCompletePanel = (GameObject)UnityEngine.Object.Instantiate(RunsCompletePanel);
			friendData.RunsFrontText = (tk2dTextMesh)UnityEngine.Object.Instantiate(RunsFrontText);
			friendData.RunsBackText = (tk2dTextMesh)UnityEngine.Object.Instantiate(RunsBackText);
			friendData.RunsCompleteFrontText = (tk2dTextMesh)UnityEngine.Object.Instantiate(RunsCompleteFrontText);
			friendData.RunsCompleteBackText = (tk2dTextMesh)UnityEngine.Object.Instantiate(RunsCompleteBackText);
			friendData.FacebookImage = (GameObject)UnityEngine.Object.Instantiate(FacebookImage);
			friendData.Name.transform.parent = FriendsParent;
			friendData.BackgroundPanel.transform.parent = FriendsParent;
			friendData.RunsPanel.transform.parent = FriendsParent;
			friendData.RunsCompletePanel.transform.parent = FriendsParent;
			// The run texts become children of their panel, so deactivating a panel also hides its
			// texts.
			friendData.RunsFrontText.transform.parent = friendData.RunsPanel.transform;
			friendData.RunsBackText.transform.parent = friendData.RunsPanel.transform;
			friendData.RunsCompleteFrontText.transform.parent = friendData.RunsCompletePanel.transform;
			friendData.RunsCompleteBackText.transform.parent = friendData.RunsCompletePanel.transform;
			friendData.FacebookImage.transform.parent = FriendsParent;
			friendData.Name.transform.position = FriendsName.transform.position + Vector3.down * ScrollSpacing * i;
			friendData.BackgroundPanel.transform.position = BackgroundPanel1.transform.position + Vector3.down * ScrollSpacing * i;
			friendData.RunsCompletePanel.transform.position = RunsCompletePanel.transform.position + Vector3.down * ScrollSpacing * i;
			friendData.RunsPanel.transform.position = RunsPanel.transform.position + Vector3.down * ScrollSpacing * i;
			friendData.RunsFrontText.transform.position = RunsFrontText.transform.position + Vector3.down * ScrollSpacing * i;
			// The back text is placed exactly on the front text rather than offset from its own
			// template.
			friendData.RunsBackText.transform.position = friendData.RunsFrontText.transform.position;
			friendData.RunsCompleteFrontText.transform.position = RunsCompleteFrontText.transform.position + Vector3.down * ScrollSpacing * i;
			friendData.RunsCompleteBackText.transform.position = friendData.RunsCompleteFrontText.transform.position;
			friendData.FacebookImage.transform.position = FacebookImage.transform.position + Vector3.down * ScrollSpacing * i;
			friendData.Name.text = "Sample Player ";
			friendData.RunsFrontText.text = "49/50 runs";
			friendData.RunsBackText.text = "49/50 runs";
			// Row 0 shows only the runs-complete panel, and every other row shows only the runs
			// panel.
			if (i != 0)
			{
				friendData.RunsCompletePanel.SetActive(false);
			}
			else
			{
				friendData.RunsPanel.SetActive(false);
			}
		}
		// Adds 0.2 * 43 = 8.6 units to the content length already set on the scroll area.
		FriendsScroll.ContentLength += ScrollSpacing * rowCount;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Plays the back sound and calls finishAction before the first yield, so the callback runs
	/// inside StartCoroutine in the same frame.
	/// </summary>
	private IEnumerator AnimatedHide(Action finishAction)
	{
		GameAudioController.PlayMenuBack();
		m_Animating = true;
		m_Animating = false;
		finishAction();
		yield break;
	}

	public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}

	/// <summary>
	/// Called by both the Back button and the back-button override; does nothing while m_Animating
	/// is set.
	/// </summary>
	private void BackButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.PopMenu();
			}));
		}
	}

	private void GemsCoinsOnClick()
	{
	}

	/// <summary>
	/// Reactivates the friends list and scrolls it back to the top.
	/// </summary>
	private void FriendsOnClick()
	{
		FriendsScrollObject.SetActive(true);
		FriendsScroll.SetScrollPercentWithoutEvent(0f);
	}

	private void GlobalLeaderboardsOnClick()
	{
	}

	private void LocalLeaderboardsOnClick()
	{
	}
}
