/*
 * Displays one friend's name, score, rank and profile picture in a leaderboard row, and applies
 * the picture once it has downloaded.
 */
using UnityEngine;
using AVSharedScripts;

public class RankingPrefab : MonoBehaviour {
	
	public tk2dTextMesh nameText;
	public tk2dTextMesh scoreText;
	public tk2dTextMesh positionText;
	public GameObject picture;
	
	AVFacebookUser friend;
	
	public void SetData (AVFacebookUser friend, int position)
	{
		// Drops the previous friend's download handler so that a late download cannot overwrite
		// this row's picture.
		if (this.friend != null)
			this.friend.OnProfilePictureDownloaded -= DownloadFinished;
		this.friend = friend;
		nameText.text = friend.UserName;
		scoreText.text = ""+friend.Score.NumberCoder(" ");
		if (friend.ProfilePicture == null)
		{
			friend.OnProfilePictureDownloaded += DownloadFinished;
		}
		else
		{
			DownloadFinished(null);
		}
		positionText.text = ""+position;
	}
	
	void OnDestroy ()
	{
		if (friend != null)
			friend.OnProfilePictureDownloaded -= DownloadFinished;
	}
	
	void DownloadFinished (Texture2D tex)
	{
		// The argument is ignored; the texture is read from the stored friend, which is why
		// SetData can pass null.
		picture.renderer.material.mainTexture = friend.ProfilePicture;
	}
}
