// Stand-in for the Play Games plug-in (sign-in service, not rebuilt): activating it leaves the
// engine's Social stand-in in charge. The multiplayer types exist only for the plug-in's delegates.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate()
		{
			UnityEngine.Debug.Log("Play Games activado");
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
