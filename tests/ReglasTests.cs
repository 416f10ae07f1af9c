/*
 * Checks the rules the rest of play builds on. Some tests construct pieces directly, such as the
 * animation, the save file and the ad component, without touching the level. Others load "Nivel"
 * and step the shared game with host commands. Tests that change static flags, platform or screen
 * values set them back in finally, so later tests start from the Android defaults.
 */
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Juego;

/// <summary>
/// The rules the game rests on.
/// </summary>
public class ReglasTests
{
	[Fact]
	public void LaAnimacionAvanzaPorDuracionRepiteOTerminaEnElUltimoCuadro()
	{
		Sprite a = new Sprite(), b = new Sprite(), c = new Sprite();
		HAnimation animacion = new HAnimation(0.1f, a, b, c);
		// With 0.1 s frames, 0.15 s is frame 1. At 0.45 s the index is 4: looping wraps 4 mod 3 to
		// 1 (b), while non-looping clamps to the last frame (c).
		Assert.Equal(1, animacion.getKeyFrameIndex(0.15f));
		Assert.Same(b, animacion.getKeyFrame(0.45f, true));
		Assert.Same(c, animacion.getKeyFrame(0.45f, false));
		// Three frames of 0.1 s finish at 0.3 s, so 0.29 is not finished and 0.31 is.
		Assert.False(animacion.isAnimationFinished(0.29f));
		Assert.True(animacion.isAnimationFinished(0.31f));
	}

	[Fact]
	public void LaDificultadSubeConElTiempoDeJuego()
	{
		Jugar();
		// With inmortal set, the run lasts the 51 s of waits. The checks fall at 11 s, 16 s, 26 s,
		// 41 s, 46 s and 51 s of play.
		P.inmortal = true;
		Assert.Equal(2, GamePlay.Instance.GetColoresActivos());
		C("wait 11");
		Assert.Equal(1f, Gemas.caerCada);
		C("wait 5");
		Assert.Equal(2, Gemas.numeroCada);
		Assert.Equal(new[] { 80, 20 }, Gemas.probabilidades);
		C("wait 10");
		Assert.Equal(0.6f, Gemas.caerCada);
		Assert.Equal(3, GamePlay.Instance.GetColoresActivos());
		C("wait 15");
		Assert.Equal(3, Gemas.numeroCada);
		C("wait 5");
		Assert.Equal(4, GamePlay.Instance.GetColoresActivos());
		C("wait 5");
		Assert.Equal(10, Gemas.probabilidadExtra);
		Assert.Equal(new[] { 50, 50 }, Gemas.probabilidades);
	}

	[Fact]
	public void LosColoresSeActivanHastaCuatroYSePuedeElegirOtro()
	{
		Nivel();
		// A request for 5 colours stops at 4, and every colour is then excluded in 20 draws each.
		GamePlay.Instance.ActivarColores(5);
		Assert.Equal(4, GamePlay.Instance.GetColoresActivos());
		foreach (GamePlay.GamePlayColor color in GamePlay.Instance.coloresDisponibles)
		{
			for (int i = 0; i < 20; i++)
			{
				Assert.NotEqual(color, GamePlay.Instance.GetRandomColorExepto(color));
			}
		}
	}

	[Fact]
	public void ElPersonajeComeSegunEtiquetaEstadoYEspera()
	{
		Jugar();
		ObjetoCaer inversor = HMassivePool.instance.GetObjectForType("Inversor", true, true).GetComponent<ObjetoCaer>();
		ObjetoCaer gema = HMassivePool.instance.GetObjectForType("Gema", true, true).GetComponent<ObjetoCaer>();
		C("wait 0.2");
		// Out of Opal, the power-up is edible and a plain gem is not; Opal swaps both, and
		// Muriendo blocks the gem as well. The 0.2 s waits let time pass between checks.
		Assert.True(P.canEat(inversor));
		Assert.False(P.canEat(gema));
		C("wait 0.2");
		P.estadoEspecial = Personaje.EstadoEspecial.Opal;
		Assert.False(P.canEat(inversor));
		C("wait 0.2");
		Assert.True(P.canEat(gema));
		C("wait 0.2");
		P.estado = Personaje.PersonajeEstado.Muriendo;
		Assert.False(P.canEat(gema));
	}

	[Fact]
	public void ElPersonajeNoSaleDeLosCarriles()
	{
		Jugar();
		P.inmortal = true;
		// At lane 0 and at lane 4, one more key press leaves the character exactly on that Grid
		// position.
		IrA(0);
		C("press LeftArrow");
		C("wait 0.3");
		Assert.Equal(Grid.Instance.posiciones[0], P.transform.position.x);
		IrA(4);
		C("press RightArrow");
		C("wait 0.3");
		Assert.Equal(Grid.Instance.posiciones[4], P.transform.position.x);
	}

	[Fact]
	public void ElIntersticialEsperaDosOTresInicioYReintentaTrasFallar()
	{
		Ads ads = new GameObject("Anuncios").AddComponent<Ads>();
		try
		{
			// While loading fails, the failure handler logs and showing prints "not ready". Once
			// loading works, the ad must show on the second or third start, and numeroReloads must
			// be 0.
			AdRequest.fallarCarga = true;
			Assert.Contains("HandleInterstitialFailedToLoad", Salida(() => { ads.Iniciar(); C("wait 0.02"); }));
			Assert.Contains("not ready", Salida(ads.ShowInterstitial));
			AdRequest.fallarCarga = false;
			int inicios = 1;
			string salida = "";
			while (!salida.Contains("Anuncio: intersticial"))
			{
				Assert.True(inicios++ < 3);
				salida = Salida(() => { ads.Iniciar(); C("wait 0.02"); ads.ShowInterstitial(); });
			}
			Assert.InRange(inicios, 2, 3);
			Assert.Equal(0, ads.numeroReloads);
		}
		finally
		{
			AdRequest.fallarCarga = false;
			Object.Destroy(ads.gameObject);
		}
	}

	[Fact]
	public void AlFinalSeConservaElMejorGuardadoSiNadieLoSupera()
	{
		Jugar();
		// The saved best of 3 is above this run's score, so after the end the save keeps 3,
		// gameCenter is raised to it and the high-score text shows it.
		GC.save.score = 3;
		GC.gameCenter.score = 0;
		Morir();
		C("wait 1");
		Assert.Equal(3, GC.save.score);
		Assert.Equal(3, GC.gameCenter.score);
		Assert.Equal("3", Activos<HighScore>().Single().GetComponent<TextMesh>().text);
	}

	[Fact]
	public void ElGuardadoSeLeeComoSeEscribio()
	{
		// The file goes under the temporary data folder; a new HSave on a missing file starts at
		// score 0, and a second instance reads back what Save wrote.
		Directory.CreateDirectory(Datos);
		string archivo = Path.Combine(Datos, "prueba.go");
		HSave save = new HSave(archivo);
		Assert.Equal(0, save.score);
		save.score = 9;
		save.tutorial = true;
		save.gameCenter = true;
		save.Save();
		HSave leido = new HSave(archivo);
		Assert.Equal(9, leido.score);
		Assert.True(leido.tutorial);
		Assert.True(leido.gameCenter);
	}

	[Fact]
	public void ElFondoNoRepiteElDelNivelAnterior()
	{
		for (int i = 0; i < 10; i++)
		{
			Background.BackgroundTipo antes = Activos<Background>().Single().tipo;
			Nivel();
			Assert.NotEqual(antes, Activos<Background>().Single().tipo);
		}
	}

	[Fact]
	public void ElPoolSeAgotaSoloCuandoSePideLoGuardado()
	{
		Nivel();
		GameObject uno = HMassivePool.instance.GetObjectForType("Opal", true, false);
		GameObject dos = HMassivePool.instance.GetObjectForType("Opal", true, true);
		Assert.False(uno.activeSelf);
		Assert.True(dos.activeSelf);
		// With the first argument true, an emptied pool gives null; with false, a new object is
		// made. PoolObject switches an object off and makes it the next one handed out.
		Assert.Null(HMassivePool.instance.GetObjectForType("Opal", true, false));
		GameObject nuevo = HMassivePool.instance.GetObjectForType("Opal", false, false);
		Assert.NotNull(nuevo);
		Assert.NotSame(uno, nuevo);
		HMassivePool.instance.PoolObject(dos);
		Assert.False(dos.activeSelf);
		Assert.Same(dos, HMassivePool.instance.GetObjectForType("Opal", true, false));
	}

	[Fact]
	public void ElFundidoSoloMarcaTerminadoAlCubrirLaPantalla()
	{
		Nivel();
		C("wait 2");
		// Two seconds after loading the fade is idle. A forced FadeIn reports terminado only
		// between 1 s and 1.6 s, and a return to Nada clears it within one frame.
		Assert.Equal(SceneFadeInOut.Estado.Nada, Motor.fade.estado);
		Assert.False(Motor.fade.terminado);
		Motor.fade.estado = SceneFadeInOut.Estado.FadeIn;
		C("wait 1");
		Assert.False(Motor.fade.terminado);
		C("wait 0.6");
		Assert.True(Motor.fade.terminado);
		Motor.fade.estado = SceneFadeInOut.Estado.Nada;
		C("wait 0.02");
		Assert.False(Motor.fade.terminado);
	}

	[Fact]
	public void LaPantallaEligeLaResolucionDeLosSprites()
	{
		// Anfitrion.Ejecutar is called directly, bypassing C's error check, and errors are zeroed
		// in finally. Here 264 dpi at 1536 by 2048 gives "@2x" and a tablet, 160 dpi gives "@1x",
		// and LinuxPlayer gives "@2x".
		Application.isPlaying = false;
		try
		{
			Screen.dpi = 264;
			Screen.width = 1536;
			Screen.height = 2048;
			Anfitrion.Ejecutar("wait 0.02");
			Assert.Equal("@2x", GC.assets.path);
			Assert.True(GC.ads.isTablet);
			Screen.dpi = 160;
			Anfitrion.Ejecutar("wait 0.02");
			Assert.Equal("@1x", GC.assets.path);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Anfitrion.Ejecutar("wait 0.02");
			Assert.Equal("@2x", GC.assets.path);
		}
		finally
		{
			// The Android values at 480 dpi and 1080 by 1920 are restored, and they must give
			// "@1x" again.
			Application.platform = RuntimePlatform.Android;
			Screen.dpi = 480;
			Screen.width = 1080;
			Screen.height = 1920;
			Anfitrion.Ejecutar("wait 0.02");
			Application.isPlaying = true;
			Bucle.errores = 0;
		}
		Assert.Equal("@1x", GC.assets.path);
	}
}
