// Stand-in for the Facebook SDK (sign-in and sharing service, not rebuilt): Init calls back, Login
// signs in a stand-in user, Feed prints the post it was given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public class FBResult
	{
		public string Error;
	}

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; }
		static Receptor receptor;

		/// <summary>
		/// Answers arrive on a later frame, through an object kept across loads, as the SDK's do.
		/// </summary>
		class Receptor : MonoBehaviour
		{
			public Action respuesta;

			void Update()
			{
				Action r = respuesta;
				respuesta = null;
				r?.Invoke();
			}
		}

		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			GameObject o = new GameObject("Facebook");
			UnityEngine.Object.DontDestroyOnLoad(o);
			receptor = o.AddComponent<Receptor>();
			receptor.respuesta = onInitComplete;
		}

		public static void Login(string scope, Action<FBResult> callback)
		{
			receptor.respuesta = () =>
			{
				IsLoggedIn = true;
				UserId = "usuario-local";
				callback(new FBResult());
			};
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
