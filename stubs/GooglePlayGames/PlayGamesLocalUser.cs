// Plain stand-in for the Play Games sign-in service (not its code): the local player signs in at
// once, under the machine's user name, with a blank avatar image.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }
        public string userName { get; private set; }
        public Texture2D image { get; private set; }
        public string AvatarURL { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            userName = Environment.UserName;
            image = new Texture2D(96, 96);
            AvatarURL = string.Empty;
            callback(true);
        }

        internal void SignOut()
        {
            authenticated = false;
            userName = null;
            image = null;
        }
    }
}
