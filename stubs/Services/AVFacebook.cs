// Stand-in for the Facebook sign-in service (not rebuilt): signed out until the host signs in with a list
// of friends, when the events the game subscribes to fire; the friends' pictures arrive when the host
// delivers them.
using System;
using System.Linq;
using UnityEngine;

namespace AVSharedScripts
{
    public class AVFacebookUser
    {
        public string UserName;
        public int Score;
        public Texture2D ProfilePicture;

        public event Action<Texture2D> OnProfilePictureDownloaded;

        /// <summary>The host's part: the picture download finishes.</summary>
        public void DeliverProfilePicture(Texture2D picture)
        {
            ProfilePicture = picture;
            if (OnProfilePictureDownloaded != null)
                OnProfilePictureDownloaded(picture);
        }
    }

    public class AVFacebook
    {
        public static AVFacebook Instance = new AVFacebook();

        AVFacebookUser[] m_Friends = new AVFacebookUser[0];
        bool m_LoggedIn;

        public event Action OnLoggedIn;
        public event Action OnLoggedOut;
        public event Action FriendDataChanged;

        public bool IsLoggedIn() { return m_LoggedIn; }

        /// <summary>The friends' scores, highest first, as the scores service lists them.</summary>
        public AVFacebookUser[] GetCachedFriends() { return m_Friends; }

        public void PublishNewScore(int score, bool force)
        {
            if (m_LoggedIn)
                Debug.Log("Facebook: score " + score + " published");
        }

        /// <summary>The host's part: the player signs in and the friends' scores arrive.</summary>
        public void LogIn(AVFacebookUser[] friends)
        {
            m_LoggedIn = true;
            m_Friends = friends.OrderByDescending(f => f.Score).ToArray();
            Raise(OnLoggedIn);
            Raise(FriendDataChanged);
        }

        public void LogOut()
        {
            m_LoggedIn = false;
            m_Friends = new AVFacebookUser[0];
            Raise(OnLoggedOut);
            Raise(FriendDataChanged);
        }

        static void Raise(Action e)
        {
            if (e != null)
                e();
        }
    }
}
