// Stand-in for the Twitter sign-in and tweet composer (TwitterKit.Unity): signing in succeeds at once,
// and a composed tweet is written to standard output.
using System;
using UnityEngine;

namespace TwitterKit.Unity
{
	public class TwitterAuthToken
	{
		public string token;
		public string secret;
	}

	public class TwitterSession
	{
		public TwitterAuthToken authToken;
	}

	public class ApiError
	{
		public int code;
		public string message;
	}

	public static class Twitter
	{
		private static int tweets;

		/// <summary>Null until signed in.</summary>
		public static TwitterSession Session { get; private set; }

		public static void Init()
		{
		}

		public static void LogIn(Action<TwitterSession> success, Action<ApiError> failure)
		{
			Session = new TwitterSession { authToken = new TwitterAuthToken { token = Guid.NewGuid().ToString("N"), secret = Guid.NewGuid().ToString("N") } };
			Host.Log("twitter: signed in");
			success(Session);
		}

		public static void Compose(TwitterSession session, string imageUri, string text, string[] hashtags, Action<string> success, Action<ApiError> failure, Action cancelled)
		{
			Host.Log("tweet: " + text.Replace("\n", " / ") + " " + string.Join(" ", hashtags) + " image: " + imageUri);
			success((++tweets).ToString());
		}
	}
}
