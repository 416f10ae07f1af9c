// Stand-in for the engine's Social API (UnityEngine.Social) and the game service behind it: the
// local user signs in at once, reported scores are kept for the run, one best entry a user.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class Usuario : ILocalUser
		{
			/// <summary>
			/// The id is fixed in this stub; in Unity it comes from the signed-in platform account.
			/// </summary>
			public string id { get { return "jugador"; } }
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}

		class Puntaje : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
			public string leaderboardID { get; set; }
		}

		static readonly Usuario usuario = new Usuario();
		static readonly List<Puntaje> puntajes = new List<Puntaje>();

		public static ILocalUser localUser
		{
			get { return usuario; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (usuario.authenticated)
			{
				Puntaje p = puntajes.FirstOrDefault(s => s.leaderboardID == board && s.userID == usuario.id);
				if (p == null)
				{
					puntajes.Add(p = new Puntaje { userID = usuario.id, leaderboardID = board });
				}
				p.value = Math.Max(p.value, score);
			}
			callback(usuario.authenticated);
		}

		public static void LoadScores(string board, Action<IScore[]> callback)
		{
			callback(puntajes.Where(s => s.leaderboardID == board).ToArray());
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Tabla de puntajes: " + string.Join(", ", puntajes.Select(s => s.userID + " " + s.value)));
		}
	}
}
