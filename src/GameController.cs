/*
 * Keeps one persistent controller across scene loads that builds shared services once and picks
 * the asset resolution. In play mode the first Awake marks it to survive loads, flags a first play
 * and runs init; later copies destroy themselves. init sets assets.path through SetAssetsPath
 * before loading the atlases, and SetEstado(GamePlay) shows the loading screen and loads the level
 * scene. In the editor Update reapplies the path and reloads the atlas for the current estado each
 * frame.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

[ExecuteInEditMode]
public class GameController : MonoBehaviour 
{
	public enum GameControllerEstado
	{
		Splash,
		Loading,
		GamePlay
	}

	public enum GameControllerDeviceType
	{
		Phone,
		IPad
	}

	public GameControllerEstado estado;
	public GameControllerDeviceType tipoDispositivo;
	public HCamera hCamera;
	float tiempo;
	private static GameController instance = null;
	/// <summary>
	/// Static, so it stays set across scene loads and lets Awake tell the first instance from later
	/// ones.
	/// </summary>
	private static bool created = false;

	public static GameController Instance
	{
		get
		{
			if (instance == null)
			{
				// Looked up lazily in the scene; stays null if no GameController exists.
				instance = (GameController)FindObjectOfType(typeof(GameController));
			}
			return instance;
		}
	}

	public GameCenter gameCenter;
	public HFacebook facebook;
	public HSave save;
	public HLang lang;

	public bool firstTimePlayed;
	public Ads ads;
	public bool mute;
	public int nivelAnterior;
	public HAssetsManager assets;

	public GoogleAnalyticsV3 googleAnalytics;
	

	public void init()
	{
		assets = new HAssetsManager();

		SetAssetsPath();
		assets.atlasLoading.Load();
		assets.atlasGame.Load();
		lang = new HLang();

		save = new HSave(Application.persistentDataPath + "/save.go");

		gameCenter = new GameCenter();
		facebook = new HFacebook();

		// Caps a frame's delta at 0.03 s and runs physics in steps of 0.016 s.
		Time.maximumDeltaTime = 0.03f;
		Time.fixedDeltaTime = 0.016f;

		switch(Application.platform)
		{

		case RuntimePlatform.IPhonePlayer:
			Application.targetFrameRate = 60;
			gameCenter.aceptado = true;

			break;

		case RuntimePlatform.Android:

			Application.targetFrameRate = 50;
			// Android uses the saved Game Center consent while iPhone accepts it outright; web
			// players only set the frame rate, and other platforms change neither.
			gameCenter.aceptado = save.gameCenter;

			break;

		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.WindowsWebPlayer:
			Application.targetFrameRate = 50;

			break;
		}

		googleAnalytics.StartSession();
	}

	// Analytics: Send a hit to dispatch when app is backgrounded.
	void OnApplicationPause(bool paused) 
	{
		if (paused) {
			googleAnalytics.DispatchHits();
		}
	}
	




	void Awake()
	{
		if (Application.isPlaying) 
		{
			if (!created) 
			{
				DontDestroyOnLoad (gameObject);
				created = true;

				firstTimePlayed = true;
				init ();
			} 
			else 
			{
				Destroy (gameObject);
				Debug.Log ("Destroy");
				return;
			}
		}
	}

	void Start()
	{
		// In the editor Awake skips init, so there is no gameCenter.
		if(Application.isPlaying)
			gameCenter.Iniciar();
	}

	// Update is called once per frame
	void Update() 
	{
		if(Application.isPlaying)
		{
			switch (estado) 
			{
				case GameControllerEstado.Splash:
					break;
				case GameControllerEstado.Loading: 
					break;
				case GameControllerEstado.GamePlay: 
				break;
			}
		}
		else 
		{
			SetAssetsPath ();
			switch (estado) 
			{
				case GameControllerEstado.Splash:
					assets.atlasLoading.Load();
					break;
				case GameControllerEstado.Loading: 
					break;
				case GameControllerEstado.GamePlay: 
					assets.atlasGame.Load ();
				break;
			}
		}

		if(Application.isLoadingLevel)
		{
			Debug.Log("log loading");
		}
	}

	public void SetEstado(GameControllerEstado _estado)
	{
		estado = _estado;

		switch (estado) 
		{
			case GameControllerEstado.Splash:
				break;
			case GameControllerEstado.Loading: 
				break;
			case GameControllerEstado.GamePlay: 
				LoadingScreen.show ();
				Application.LoadLevel ("Nivel");
				break;
		}
	}

	public GameControllerEstado GetEstado()
	{
		return estado;
	}

	void SetAssetsPath()
	{
		switch(Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:

				// Over 5 inches with at least 200 dpi counts as a tablet. A 640x1136 screen at 326
				// dpi has a 1303.9 px diagonal, about 4.0 inches, so it is a phone.
				if (GetScreenInch () > 5) 
				{
					if (Screen.dpi < 200)
					{
						tipoDispositivo = GameControllerDeviceType.Phone;
					} else 
					{
						tipoDispositivo = GameControllerDeviceType.IPad;
					}
				} 
				else 
				{
					tipoDispositivo = GameControllerDeviceType.Phone;
				}
						
				break;

			case RuntimePlatform.Android:
				if (GetScreenInch () > 5) 
				{

				if (Screen.dpi < 200)
				{
					tipoDispositivo = GameControllerDeviceType.Phone;
				} else 
				{
					tipoDispositivo = GameControllerDeviceType.IPad;
				}
				} 
				else 
				{
					tipoDispositivo = GameControllerDeviceType.Phone;
				}
				break;

			// The OS X editor keeps the current tipoDispositivo; unlisted platforms use IPad.
			case RuntimePlatform.OSXEditor:
				break;

			default:
				tipoDispositivo = GameControllerDeviceType.IPad;
				break;

		}
		switch(tipoDispositivo)
		{
		case GameControllerDeviceType.Phone:
			assets.path = "@1x";
			// ads must be assigned, since both branches write ads.isTablet.
			ads.isTablet = false;
			break;

		case GameControllerDeviceType.IPad:
			assets.path = "@2x";
			ads.isTablet = true;
			break;
		}
	}

	float GetScreenInch()
	{
		float px2 = Screen.width * Screen.width;
		float py2 = Screen.height * Screen.height;
		float diagonal = Mathf.Sqrt(px2 + py2);
		float d = Screen.dpi;
		// Unity reports dpi 0 when unknown, so 160 is used in its place.
		return diagonal / (d > 0 ? d : 160);
	}
}
