/*
 * Shows the profile picture and high score of the next friend the player has yet to pass during a
 * run, and hides each one once the run's score reaches it. SetupFriends builds one FriendData per
 * cached friend under FriendsPanel, and ClearFriends destroys them. StartRun must be called at the
 * start of each run to reset the walk and hide every picture, and Update then walks FriendsData
 * from its last entry toward its first. Login and friend-data events from the shared Facebook
 * instance trigger rebuilds, either at once through Reset or deferred until the object is next
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class InGameFacebookFriends : MonoBehaviour
{
	bool setupFriends = false;
		
	/// <summary>
	/// Pairs one instantiated picture object with its renderer and the friend's score; the renderer
	/// is kept so that a picture arriving later can be applied.
	/// </summary>
	class FriendData
	{
		public GameObject FacebookProfileImage;
		public MeshRenderer FacebookProfileImageMesh;
		public int HighScore;
		public void ImageLoaded(Texture2D i)
		{
			if (i != null && FacebookProfileImageMesh != null)
			{
				FacebookProfileImageMesh.material = new Material(Shader.Find("tk2d/BlendVertexColor"));
				FacebookProfileImageMesh.material.SetTexture("_MainTex", i);
			}
		}
		
		public void Remove()
		{
			if (FacebookProfileImage != null)
			{
				Destroy(FacebookProfileImage);
			}
		}
	}
	
	AVSharedScripts.AVFacebookUser[] facebookFriends;
	
	public GameObject FacebookProfileImage;
	
	public tk2dTextMesh ScoreText;
	
	System.Collections.Generic.List<FriendData> FriendsData = new System.Collections.Generic.List<FriendData>();
	
	public Transform FriendsPanel;
	
	void ClearFriends()
	{
		// Walks backward so that RemoveAt never shifts an entry not yet visited.
		for (int i = FriendsData.Count-1; i >= 0; i--)
		{
			FriendsData[i].Remove();
			FriendsData[i] = null;
			FriendsData.RemoveAt(i);
		}
	}
	
	void Start ()
	{
		FriendsData = new System.Collections.Generic.List<FriendData>();
		SetupFriends();
		AVSharedScripts.AVFacebook.Instance.OnLoggedIn += DelayedSetup;
		AVSharedScripts.AVFacebook.Instance.FriendDataChanged += Reset;
	}
	
	void OnDestroy ()
	{
		AVSharedScripts.AVFacebook.Instance.OnLoggedIn -= DelayedSetup;
		AVSharedScripts.AVFacebook.Instance.FriendDataChanged -= Reset;
	}
	
	int currentFriend;
	
	bool needToSetUp;
	
	void OnEnable()
	{
		if (needToSetUp)
		{
			needToSetUp = false;
			StartCoroutine(SetupFriendsDelay());
		}
	}
	
	/// <summary>
	/// A login only sets a flag; the rebuild waits for the next OnEnable, then a further 10 seconds
	/// in SetupFriendsDelay.
	/// </summary>
	void DelayedSetup()
	{
		needToSetUp = true;
	}
	
	IEnumerator SetupFriendsDelay()
	{
		yield return new WaitForSeconds(10f);
		ClearFriends();
		SetupFriends();
	}
	
	public void Reset()
	{
		Debug.Log("CLEAR EM ALL");
		setupFriends = false;
		ClearFriends();
		
		if (AVSharedScripts.AVFacebook.Instance.IsLoggedIn())
		{
			SetupFriends();
		}
	}
	
	public void StartRun ()
	{
		currentFriend = 0;
		
		// setupFriends stays false after a login with no friends, so each run retries the setup.
		if (setupFriends == false)
		{
			ClearFriends();
			SetupFriends();
		}
		else
		{
			if (AVSharedScripts.AVFacebook.Instance.IsLoggedIn() == false)
			{
				setupFriends = false;
				ClearFriends();
			}
		}

		FriendsPanel.gameObject.SetActive(AVSharedScripts.AVFacebook.Instance.IsLoggedIn());
		for (int i = 0; i < FriendsData.Count; i++)
		{
			FriendsData[i].FacebookProfileImage.SetActive(false);
		}
	}
	
	void Update ()
	{
		if (TempData.GameState != GameState.Playing) return;
		// currentFriend counts from the end: with 3 entries, 0 reads index 2, then 1 reads index
		// 1, then 2 reads index 0; once it reaches Count the panel is hidden.
		if (FriendsData.Count > currentFriend)
		{
			if (TempData.ScoreThisRun >= FriendsData[FriendsData.Count-(currentFriend+1)].HighScore)
			{
				FriendsData[FriendsData.Count-(currentFriend+1)].FacebookProfileImage.SetActive(false);
				// A friend with a zero score is passed without counting toward the mission.
				if (FriendsData[FriendsData.Count-(currentFriend+1)].HighScore > 0)
				{
					Mission.AddProgressToMissions(MissionType.BeatFriendsScore, 1);
				}
				currentFriend++;
			}
			else
			{
				FriendsData[FriendsData.Count-(currentFriend+1)].FacebookProfileImage.SetActive(true);
				ScoreText.text = FriendsData[FriendsData.Count-(currentFriend+1)].HighScore.ToString("N0");
				// Text longer than six characters shrinks by 5% per extra character: N0 formats
				// 1234567 as "1,234,567" under a comma-separator culture, which is 9 characters,
				// so s is 3 and the scale is 0.85.
				if (ScoreText.text.Length <= 6)
				{
					ScoreText.transform.localScale = new Vector3(1, 1, 1);
				}
				else
				{
					float s = ScoreText.text.Length - 6;
					ScoreText.transform.localScale = new Vector3(1 - 0.05f * s, 1 - 0.05f * s, 1 - 0.05f * s);
				}
				
				FriendsPanel.gameObject.SetActive(true);
			}
		}
		else
		{
			FriendsPanel.gameObject.SetActive(false);
		}
	}
	
	void SetupFriends ()
	{
		// The score is published before the logged-in check, so this call happens even when logged
		// out.
		AVSharedScripts.AVFacebook.Instance.PublishNewScore(TempData.BestScore, true);
		int friendCount = 0;
		if (AVSharedScripts.AVFacebook.Instance.IsLoggedIn())
		{
			facebookFriends = AVSharedScripts.AVFacebook.Instance.GetCachedFriends();
			friendCount = facebookFriends.Length;
			Debug.Log("FRINEDSSSS "+ friendCount);
			if (friendCount > 0)
			{
				setupFriends = true;
			}
			for (int fID = 0; fID < facebookFriends.Length; fID++)
			{
				FriendData friendData = new FriendData();
				friendData.FacebookProfileImage = (GameObject)Instantiate(FacebookProfileImage);
				friendData.FacebookProfileImageMesh = friendData.FacebookProfileImage.GetComponent<MeshRenderer>();
				friendData.FacebookProfileImage.SetActive(false);
				friendData.FacebookProfileImage.transform.parent = FriendsPanel;
				friendData.FacebookProfileImage.transform.localPosition = new Vector3(0,0.028f,-0.1f);
				friendData.HighScore = facebookFriends[fID].Score;
				Debug.Log("FRIENDS   "+facebookFriends[fID].UserName+" "+facebookFriends[fID].Score);
				// A picture that has already downloaded is applied now; otherwise ImageLoaded
				// applies it when the friend's download event fires.
				if (facebookFriends[fID].ProfilePicture != null)
				{
					friendData.FacebookProfileImageMesh.material = new Material(Shader.Find("tk2d/BlendVertexColor"));
					friendData.FacebookProfileImageMesh.material.SetTexture("_MainTex", facebookFriends[fID].ProfilePicture);
				}
				else
				{
					facebookFriends[fID].OnProfilePictureDownloaded += friendData.ImageLoaded;
				}
				FriendsData.Add(friendData);
			}
		}
	}
}
