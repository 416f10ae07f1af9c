using UnityEngine;

/// <summary>
/// State of the level: Inicio until the title shows, then Preparando, Ready, Tutorial or Running,
/// and End once the character dies. Pause, the end screen and the reload go through here.
/// </summary>
public class HMotor : MonoBehaviour
{
	public enum HMotorEstado {Inicio, Preparando, Ready, Tutorial, Running, End};
	public HMotorEstado estado;
	public bool paused;
	public float factorDelta = 1;

	public GameObject mensajeExit;
	public Creditos creditos;
	public Tutorial tutorial;
	public SceneFadeInOut fade;
	public GameObject panelPausa;
	public GameObject pantallaFinal;

	private bool recargar;
	private static HMotor instance;

	public static HMotor Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (HMotor)FindObjectOfType(typeof(HMotor));
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		GameController.Instance.ads.Iniciar();
		GameController.Instance.ads.HideBanner();
		GameController.Instance.gameCenter.GetScore();
	}

	void Update()
	{
		// Escape is also Android's back key.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			mensajeExit.SetActive(true);
		}

		// Titulo sets Tutorial on the first play; the tutorial waits inactive until then.
		if (estado == HMotorEstado.Tutorial && !tutorial.gameObject.activeSelf)
		{
			tutorial.gameObject.SetActive(true);
		}

		// The level loads again once the fade has covered the screen.
		if (recargar && fade.terminado)
		{
			recargar = false;
			GameController.Instance.firstTimePlayed = false;
			LoadingScreen.show();
			Application.LoadLevel("Nivel");
		}
	}

	public void Pause()
	{
		paused = true;
		panelPausa.SetActive(true);
	}

	public void UnPause()
	{
		paused = false;
		panelPausa.SetActive(false);
	}

	/// <summary>
	/// Called once when the character dies.
	/// </summary>
	public void End()
	{
		estado = HMotorEstado.End;
		pantallaFinal.SetActive(true);
		GamePlay.Instance.controladorMusica.CambiarEstado(ControladorMusica.Estado.Inactivo);
		GameController.Instance.ads.ShowBanner();
		GameController.Instance.ads.ShowInterstitial();
	}

	public void Reload()
	{
		fade.estado = SceneFadeInOut.Estado.FadeIn;
		recargar = true;
	}
}
