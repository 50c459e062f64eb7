// Stands in for UnityEngine.Social and the UnityEngine.SocialPlatforms interfaces it hands work to:
// sign-in and score reports go to the active platform (GooglePlayGames' stand-in activates itself).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Sign-in and score reports go through Social.Active, which by default refuses both by calling
    /// back with false.
    /// </summary>
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new NoPlatform();

        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        sealed class NoPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser => this;

            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                callback?.Invoke(false);
            }

            public void ReportScore(long score, string board, Action<bool> callback)
            {
                callback?.Invoke(false);
            }
        }
    }
}
