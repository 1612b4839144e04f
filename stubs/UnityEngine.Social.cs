// Stand-in for the sign-in and achievements service behind UnityEngine.Social (not Unity's, and no
// network): the local user signs in when asked, and the progress reported while signed in is kept.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
        }

        sealed class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }

        static LocalUser user = new LocalUser();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static ILocalUser localUser { get { return user; } }

        /// <summary>Records the progress; without a signed-in user it fails.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) Social.progress[achievementID] = progress;
            callback(user.authenticated);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
        }

        public static void ShowAchievementsUI() { Debug.Log("Achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value))); }

        internal static void Reset() { user = new LocalUser(); progress.Clear(); }
    }
}
