/*
 * Checks the game's start: the logo fading with its sound and handing over to the level after the
 * loading screen, and the gem waking the stone character while the title waits for a tap. It also
 * covers the tutorial's arrows and gems being saved, and a level loaded outside play mode. Tests
 * drive the game through host commands and assert on the objects, states and text left behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

/// <summary>
/// The logo, the title with the wake-up, the tutorial and the editor preview.
/// </summary>
public class InicioTests
{
	[Fact]
	public void ElLogoSeFundeConSuSonidoYCargaElNivelTrasLaPantallaDeCarga()
	{
		Assert.Equal("@1x", GC.assets.path);
		Assert.False(GC.ads.isTablet);

		Application.LoadLevel("Logo");
		C("wait 0.02");
		// Set to black first, so a red channel of 0.823 after 0.6 s shows that the logo scene
		// changed the camera color.
		GC.hCamera.camera.backgroundColor = Color.black;
		LogoScreen logo = Activos<LogoScreen>().Single();
		C("wait 0.6");
		Assert.Equal(0.823f, GC.hCamera.camera.backgroundColor.r, 3);
		Assert.Equal(1f, logo.GetComponent<SpriteRenderer>().color.a);
		Hasta(() => logo.audioWelvarex.isPlaying, 3);
		Hasta(() => C("wait 0").Contains("cargando"), 3);
		// While the loading text shows, the scene is still Logo; the next 0.02 s step switches it
		// to Nivel.
		Assert.Equal("Logo", Bucle.escena);
		string estado = C("wait 0.02");
		Assert.Contains("escena=Nivel", estado);
		Assert.DoesNotContain("cargando", estado);
	}

	[Fact]
	public void LaGemaDespiertaAlPersonajeYElTituloEsperaElToque()
	{
		Nivel(primeraVez: true);
		Assert.Equal(Personaje.PersonajeEstado.Roca, P.estado);
		Hasta(() => P.estado == Personaje.PersonajeEstado.Despertar, 6);
		Assert.Equal(HMotor.HMotorEstado.Inicio, Motor.estado);
		Hasta(() => !P.petro.gameObject.activeSelf, 2);
		Hasta(() => Motor.estado == HMotor.HMotorEstado.Preparando, 3);
		Assert.True(Activos<Titulo>().Single().GetComponent<SpriteRenderer>().enabled);
		Hasta(() => Motor.estado == HMotor.HMotorEstado.Ready, 3);
		C("wait 0.5");
		Assert.Equal(Personaje.PersonajeEstado.Normal, P.estado);
		Assert.True(Activos<Menu>().Single().musica.isPlaying);
		Assert.True(Activos<BotonInfo>().Single().GetComponent<SpriteRenderer>().color.a >= 1);

		// Once Ready, a single tap starts the run, and the title and info button are gone a second
		// later.
		C("tap");
		Assert.Equal(HMotor.HMotorEstado.Running, Motor.estado);
		C("wait 1");
		Assert.Empty(Activos<Titulo>());
		Assert.Empty(Activos<BotonInfo>());
	}

	[Fact]
	public void ElTutorialEnseniaLasFlechasYDosGemasYQuedaGuardado()
	{
		Jugar(tutorialHecho: false);
		C("wait 0.1");
		Assert.Equal(Tutorial.Estado.Iniciando, Motor.tutorial.estado);
		Hasta(() => Motor.tutorial.estado == Tutorial.Estado.FlechaUno, 2);
		C("wait 0.5");
		C("tap FlechaDerecha");
		Hasta(() => Motor.tutorial.estado == Tutorial.Estado.FlechaDos, 2);
		C("wait 0.5");
		C("tap FlechaIzquierda");
		Hasta(() => Motor.tutorial.estado == Tutorial.Estado.CristalUno, 2);
		for (int i = 0; i < 2; i++)
		{
			// Both gems eaten in the tutorial are marked as tutorial gems, and the score stays 0
			// afterwards, so they add no points.
			Gema gema = Siguiente<Gema>();
			Assert.True(gema.tutorial);
			Comer(gema);
			Assert.Equal(ObjetoCaer.Estado.Comida, gema.estado);
		}
		Hasta(() => Motor.estado == HMotor.HMotorEstado.Running, 3);
		Assert.False(Motor.tutorial.gameObject.activeSelf);
		Assert.True(GC.save.tutorial);
		Assert.Equal(0, Score.Instance.puntaje);
	}

	[Fact]
	public void FueraDeJuegoSoloLosScriptsDeEditorCarganSusSprites()
	{
		// Play mode is off only inside this test; the finally block turns it back on and resets
		// Bucle.errores, so later tests start in play mode with no counted errors.
		Application.isPlaying = false;
		try
		{
			Application.LoadLevel("Nivel");
			Anfitrion.Ejecutar("wait 0.1");
			Assert.Equal("Gameplay/Personaje/Amarillo/Normal/c_1", P.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal("Gameplay/UI/titulo", Activos<Titulo>().Single().GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal("Gameplay/UI/pausa", Activos<Pausa>().Single().GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(HMotor.HMotorEstado.Inicio, Motor.estado);
			// No gem other than GemaInicio may exist while not playing.
			Assert.DoesNotContain(Activos<Gema>(), g => !(g is GemaInicio));
		}
		finally
		{
			Application.isPlaying = true;
			Bucle.errores = 0;
		}
	}
}
