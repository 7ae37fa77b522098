// Stand-in for the Google Play Games plug-in, a sign-in and leaderboard service that can't be
// reached here: sign-in always succeeds (no account is needed) and each board keeps its best
// score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }
        public ILocalUser localUser => this;
        public void Authenticate(Action<bool> callback) => callback(true);
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.TryGetValue(board, out long best) || score > best)
                scores[board] = score;
            callback(true);
        }
        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:");
            foreach (var board in scores)
                Console.WriteLine($"  {board.Key}: {board.Value}");
        }
    }
}
