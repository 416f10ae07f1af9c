/*
 * Wraps the Facebook SDK for score sharing. The constructor initializes the SDK on Android and
 * iPhone only; SetInit marks it supported, and OnHideUnity freezes game time while Facebook UI
 * covers the game. PostScore posts at once when logged in; otherwise it starts a login and
 * remembers the score so LoginCallback can post it after a successful login.
 */
using UnityEngine;
using Facebook;

public class HFacebook 
{
	bool supported;
	bool post = false;
	int postScore;
		
	public HFacebook()
	{
		switch (Application.platform)
		{
				case RuntimePlatform.Android:
				FB.Init(SetInit, OnHideUnity);				
				break;
				case RuntimePlatform.IPhonePlayer:
				FB.Init(SetInit, OnHideUnity);
				break;
				default:
				break;
		}
	}
	
	private void SetInit()
	{
		Debug.Log("SetInit");
    	supported = true;
    	if (FB.IsLoggedIn) 
                {
                    Debug.Log("Already logged in");
                    OnLoggedIn();                    
                }
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("OnHideUnity");
    	if (!isGameShown) 
        {
            // A time scale of 0 stops scaled-time updates until the game is shown again.
            Time.timeScale = 0.0f;
        }
        else 
        {
            Time.timeScale = 1.0f;
        }
	}
	
	public void LogIn()
	{
		if(supported)
		{
			FB.Login("email,public_profile,user_friends", LoginCallback);
		}
	}
	
	void LoginCallback(FBResult result)
	{
		Debug.Log("LoginCallback");
		if (FB.IsLoggedIn)
		{
			OnLoggedIn();
			if(post)
				PostScoreInternal(postScore);
    	}
		// The pending post is cleared whether or not login succeeded, so a failed login drops the
		// stored score.
		post = false;
		postScore = 0;	
	}
	
	void OnLoggedIn()
	{
		Debug.Log("Logged in. ID: " + FB.UserId);
	}
	
	public void PostScore(int _score)
	{
		if(supported)
		{
			if(!FB.IsLoggedIn)
			{
				FB.Login("email,public_profile,user_friends", LoginCallback);
				post = true;
				postScore = _score;
			}
			else
			{
				PostScoreInternal(_score);
			}
		}
	}
	
	private void PostScoreInternal(int _score)
	{
		Debug.Log("onBragClicked");
		FB.Feed(toId: string.Empty,	link: "http://app.example/download",
				linkName: GameController.Instance.lang.TextoPuntaje(_score), linkCaption: " ", linkDescription: " ",
				picture: "http://app.example/share.png", mediaSource: string.Empty, actionName: string.Empty,
				actionLink: string.Empty, reference: string.Empty, properties: null, callback: null);
	}
}
