/*
 * Shares text to Twitter. On iPhone it calls a native plugin function; elsewhere it opens the web
 * tweet-intent page with the text and the download link URL-escaped as query parameters.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class HTwitter
{
	const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	
	/// <summary>
	/// __Internal binds to a function statically linked into the iOS build.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _PostTwitter(string _mensaje, string _url);

	public HTwitter ()
	{
	}
	
	//Twitter iOS
	public static void ShareToTwitterIos(string _textToDisplay)
	{
		
	}
	
	
    public static void ShareToTwitterWeb(string _textToDisplay)
    {
		UnityEngine.RuntimePlatform platform = Application.platform;
		
		
		if(platform == RuntimePlatform.IPhonePlayer)
		{
			_PostTwitter(_textToDisplay, "http://app.example/download");
		}
		else
		{
			Application.OpenURL(TWITTER_ADDRESS +
				            "?text=" + WWW.EscapeURL(_textToDisplay) +
				            "&url=" + WWW.EscapeURL("http://app.example/download"));
		}
    }
}
