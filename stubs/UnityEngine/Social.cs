// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) - not the real
// engine. The sign-in service is not rebuilt: a local user signs in at once, reports are kept,
// and the Show*UI calls are recorded. Tests steer it through the public static fields.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>Test hook: the next Authenticate answers false, then this turns off again.</summary>
		public static bool FailNextSignIn;
		public static readonly List<(string id, double progress)> ReportedProgress = new List<(string, double)>();
		public static readonly List<(long score, string board)> ReportedScores = new List<(long, string)>();
		/// <summary>"achievements" / "leaderboard", one entry per Show*UI call.</summary>
		public static readonly List<string> ShownUI = new List<string>();

		static SocialPlatforms.Impl.LocalUser user = new SocialPlatforms.Impl.LocalUser();

		public static ILocalUser localUser => user;

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			ReportedProgress.Add((achievementID, progress));
			callback?.Invoke(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			ReportedScores.Add((score, board));
			callback?.Invoke(true);
		}

		public static void ShowAchievementsUI() => Show("achievements");
		public static void ShowLeaderboardUI() => Show("leaderboard");

		static void Show(string page)
		{
			ShownUI.Add(page);
			EngineHost.See("ui " + page);
		}

		internal static void ResetState()
		{
			FailNextSignIn = false;
			ReportedProgress.Clear();
			ReportedScores.Clear();
			ShownUI.Clear();
			user = new SocialPlatforms.Impl.LocalUser();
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

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback) => Authenticate((ok, error) => callback?.Invoke(ok));

		public void Authenticate(Action<bool, string> callback)
		{
			bool ok = !Social.FailNextSignIn;
			Social.FailNextSignIn = false;
			authenticated = ok;
			callback?.Invoke(ok, ok ? null : "sign-in failed");
		}
	}
}
