/*
 * Stand-in for the Unity engine's Social API with Game Center behind it (not the sign-in service):
 * the local user signs in at once, and the leaderboards keep each id's best reported score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static LocalUser user = new LocalUser();
        static Dictionary<string, long> leaderboards = new Dictionary<string, long>();

        public static ILocalUser localUser => user;

        /// <summary>Answers false while the local user is not authenticated.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
            {
                leaderboards[board] = Math.Max(score, leaderboards.GetValueOrDefault(board));
            }
            callback(user.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboard:" + string.Concat(leaderboards.Select(board => " " + board.Key + " " + board.Value)));
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}
