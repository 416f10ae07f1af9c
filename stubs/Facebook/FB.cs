// Stand-in for the Facebook SDK (sign-in and sharing service, not rebuilt): Init calls back, Login
// signs in a stand-in user, Feed prints the post it was given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public class FBResult
	{
	}

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; }
		// Answers arrive on a later frame, as the SDK's do.
		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			Bucle.Luego(onInitComplete);
		}

		public static void Login(string scope, Action<FBResult> callback)
		{
			Bucle.Luego(() =>
			{
				IsLoggedIn = true;
				UserId = "usuario-local";
				callback(new FBResult());
			});
		}

		public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
			string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
			string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
			Action<FBResult> callback = null)
		{
			Debug.Log("Facebook: publicado \"" + linkName + "\" " + link + " " + picture);
			callback?.Invoke(new FBResult());
		}
	}
}
