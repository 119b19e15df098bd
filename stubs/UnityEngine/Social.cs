// Stand-in for the Unity engine's sign-in service (Social): no service is reachable, so
// authentication always fails.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ShowLeaderboardUI() => PlayerLoop.Print("Social: no leaderboard without sign-in");

        public class LocalUser
        {
            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                PlayerLoop.Print("Social: sign-in refused");
                callback(false);
            }
        }
    }
}
