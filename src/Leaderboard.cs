/*
 * Fills a scrollable list with one ranking row per cached friend once the player is logged in, and
 * empties the list on logout. Start either handles an existing login at once or waits for the
 * login event. LogIn then populates the list right away when friends are cached, or else waits for
 * the friend-data event, and the populated flag stops later calls from rebuilding.
 */
using UnityEngine;
using AVSharedScripts;

public class Leaderboard : MonoBehaviour {
	
	public tk2dUIScrollableArea scroll;
	public GameObject scrollContainer;
	public GameObject rankingPrefab;
	public GameObject loginStuff;
	
	bool populated = false;
	
	// Use this for initialization
	void Start () {
		if(AVFacebook.Instance.IsLoggedIn())
		{
			LogIn();
		}
		else
		{
			AVFacebook.Instance.OnLoggedIn += LogIn;
		}
	}
	
	void ScoresRecieved()
	{
		UpdateScores();
	}
	
	/// <summary>
	/// Fills the list only once per login; later calls do nothing until Logout.
	/// </summary>
	public void UpdateScores()
	{
		if(!populated) 
		{
			populated = true;
			AVFacebookUser[] friends = AVFacebook.Instance.GetCachedFriends();
			if (friends != null)
			{
				// Rows left from an earlier fill are destroyed before new ones are made.
				foreach(Transform child in scrollContainer.transform) {
					Destroy(child.gameObject);
				}
				
				for (int i = 0; i < friends.Length; i++)
				{
					GameObject go = (GameObject) Instantiate(rankingPrefab);
					go.transform.parent = scrollContainer.transform;
					// Rows are stacked 1.37 units apart, and ContentLength matches this spacing:
					// 10 friends give 13.7.
					go.transform.localPosition = new Vector3(0, -1.37f * i, -0.1f);
					RankingPrefab prefab = go.GetComponent<RankingPrefab>();
					prefab.SetData(friends[i], i + 1);
				}
				
				scroll.ContentLength = friends.Length * 1.37f;
			}
		}
	}
	
	void Logout()
	{
		foreach(Transform child in scrollContainer.transform) {
			Destroy(child.gameObject);
		}
		// Clearing the flag lets the next UpdateScores rebuild the list.
		populated = false;
	}
	
	void OnEnable ()
	{
		if (AVFacebook.Instance.IsLoggedIn())
		{
			loginStuff.SetActive(false);
		}
		else
		{
			loginStuff.SetActive(true);
		}
	}
	
	void LogIn()
	{
		if (AVFacebook.Instance.IsLoggedIn())
		{
			loginStuff.SetActive(false);
		}
		else
		{
			loginStuff.SetActive(true);
		}
		GoogleAnalytics.Instance.LogEvent("Ranking", "facebook login", string.Empty, 0);
		if (AVFacebook.Instance.GetCachedFriends() != null && AVFacebook.Instance.GetCachedFriends().Length > 0)
		{
			ScoresRecieved();
		}
		else
		{
			// Removing before adding keeps repeated logins from subscribing twice.
			AVFacebook.Instance.FriendDataChanged -= ScoresRecieved;
			AVFacebook.Instance.FriendDataChanged += ScoresRecieved;
		}
		AVFacebook.Instance.OnLoggedOut -= Logout;
		AVFacebook.Instance.OnLoggedOut += Logout;
	}
	
	void OnDestroy ()
	{
		AVFacebook.Instance.OnLoggedIn -= LogIn;
		AVFacebook.Instance.FriendDataChanged -= ScoresRecieved;
		AVFacebook.Instance.OnLoggedOut -= Logout;
	}
}
