/*
 * Wraps Unity's Social API. Auth starts asynchronous local-user authentication and passes
 * ProcessAuthentication as the callback, which only logs success or failure. ShowLeaderboardUI
 * opens the platform's leaderboard view. ReportScore sends a score to the leaderboard and logs the
 * outcome.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GameCenter
{
    public static class GameCenterAuth
    {
        public static void Auth()
        {
            Social.localUser.Authenticate(ProcessAuthentication);
        }

        static void ProcessAuthentication(bool success)
        {
            if (success)
            {
                Debug.Log("Authenticated, checking achievements");
            }
            else
            {
                Debug.Log("Failed to authenticate");
            }
        }

        public static void ShowLeaderboardUI()
        {
            Social.ShowLeaderboardUI();
        }

        public static void ReportScore(long score)
        {
            Social.ReportScore(score, Common.Define.GAMECENTER_LEADERBOARD_ID, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("Reported score " + score);
                }
                else
                {
                    Debug.Log("Failed to report score");
                }
            });
        }
    }
}
