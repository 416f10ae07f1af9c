/*
 * Checks what follows a game: the final score counting up and the saved best, the reload, sharing,
 * the leaderboard, ads, the save file read by a new run, analytics and going to the background.
 * Tests drive the game with host commands such as "tap Reload", "wait 0.1" or "background". They
 * assert on the text those commands return, on output captured by Salida and on component state.
 * Most tests start a game with Jugar and end it with Morir before checking.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

/// <summary>
/// Game over, replay, sharing, leaderboard, ads, the save file, analytics and the app's pause.
/// </summary>
public class FinTests
{
	/// <summary>
	/// Single makes the test fail unless exactly one object of type T comes back, so a missing or
	/// doubled panel shows up here.
	/// </summary>
	static string TextoDe<T>() where T : Component
	{
		return Activos<T>().Single().GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// Taps the Facebook button; the post may wait for the sign-in's answer.
	/// </summary>
	static string TocarFacebook()
	{
		return Salida(() => { C("tap FacebookBoton"); C("wait 0.1"); });
	}

	[Fact]
	public void AlMorirElPuntajeSubeHastaElFinalYElMejorSeGuardaYSeReporta()
	{
		Jugar();
		// Both stored bests start at zero, so the five points of this run become the new best that
		// is shown, saved and reported.
		GC.save.score = 0;
		GC.gameCenter.score = 0;
		GC.gameCenter.aceptado = true;
		// The stub's ReportScore stores a score and answers true only after the local user is
		// authenticated.
		Social.localUser.Authenticate(ok => { });
		for (int i = 0; i < 5; i++)
		{
			Comer(Siguiente<Gema>(), true);
		}
		Morir();
		Assert.Contains("paneles=[final]", C("wait 0.02"));
		Assert.Equal("0", TextoDe<FinalScore>());
		var vistos = new HashSet<string>();
		// HashSet.Add is false for a text already seen, so the wait ends only when "5" first
		// appears; more than three distinct texts show the score counting up rather than jumping
		// from 0 to 5.
		string salida = Salida(() => Hasta(() => vistos.Add(TextoDe<FinalScore>()) && TextoDe<FinalScore>() == "5", 4));
		Assert.True(vistos.Count > 3);
		salida += Salida(() => C("wait 0.1"));
		Assert.Contains("Reported score successfully", salida);
		Assert.Equal("5", TextoDe<HighScore>());
		Assert.Equal("5", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "save.go"))[0]);
		Assert.False(GamePlay.Instance.controladorMusica.themePrincipal.isPlaying);
		Assert.True(Activos<EndScreen>().Single().musica.isPlaying);
	}

	[Fact]
	public void RecargarFundeYCargaOtroFondoContandoParaLosAnuncios()
	{
		Jugar();
		GC.firstTimePlayed = true;
		Morir();
		// The background type, reload count and motor are kept from before the reload, to compare
		// with those after it.
		Background.BackgroundTipo fondo = Activos<Background>().Single().tipo;
		int recargas = GC.ads.numeroReloads;
		HMotor motor = Motor;
		C("wait 0.5");
		string salida = Salida(() => C("tap Reload"));
		Assert.Contains("Analitica: evento Sessiones/Reload/Touch/1", salida);
		Assert.Equal(SceneFadeInOut.Estado.FadeIn, motor.fade.estado);
		Hasta(() => C("wait 0").Contains("cargando"), 2);
		C("wait 0.02");
		// Object's == treats a destroyed object as null, so this holds once the scene load has
		// destroyed the old motor.
		Assert.True(motor == null);
		Assert.DoesNotContain("cargando", C("wait 0"));
		Assert.False(GC.firstTimePlayed);
		Assert.Equal(Personaje.PersonajeEstado.Normal, P.estado);
		Assert.NotEqual(fondo, Activos<Background>().Single().tipo);
		Assert.Equal(recargas + 1, GC.ads.numeroReloads);
	}

	[Fact]
	public void SeComparteElPuntajeEnFacebookTrasIniciarSesionYEnTwitter()
	{
		Jugar();
		Morir();
		C("wait 0.5");
		string texto = GC.lang.TextoPuntaje(Score.Instance.puntaje);
		string facebook = TocarFacebook();
		Assert.True(Facebook.FB.IsLoggedIn);
		Assert.Contains("Facebook: publicado \"" + texto + "\"", facebook);
		Assert.Contains("Analitica: social facebook/post/", facebook);
		string twitter = Salida(() => C("tap TwitterBoton"));
		Assert.Contains("OpenURL http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(texto), twitter);
		Assert.Contains("Analitica: social twitter/tweet/", twitter);
	}

	[Fact]
	public void LaTablaPideIniciarSesionYSuMejorPuntajeLlegaAlCargarElNivel()
	{
		Jugar();
		GC.gameCenter.aceptado = false;
		C("tap Pausa");
		C("wait 0.1");
		Assert.Contains("Tabla de puntajes", Salida(() => C("tap LeaderBoards")));
		Assert.True(GC.gameCenter.aceptado);

		GC.gameCenter.LogIn();
		// Forty above the saved best, so this value can only come back from the reported score,
		// not from the save file.
		int mejor = GC.save.score + 40;
		GC.gameCenter.SaveScore(mejor);
		// Zeroed so that the next assertion proves the value was loaded again during Jugar.
		GC.gameCenter.score = 0;
		Jugar();
		Assert.Equal(mejor, GC.gameCenter.score);
		Morir();
		Hasta(() => TextoDe<HighScore>() == mejor.ToString(), 4);
		Assert.Equal(mejor, GC.save.score);
	}

	[Fact]
	public void ElBannerSaleAlMorirYElIntersticialCadaDosOTresPartidas()
	{
		var partidas = new List<int>();
		// Seven games are played and the indices of those showing an interstitial are kept;
		// consecutive gaps must be 2 or 3, so indices 1, 3 and 6 pass but 1 and 2 fail.
		for (int i = 0; i < 7; i++)
		{
			string inicio = Salida(() => Jugar());
			// Every death shows the banner, so from the second game on, the start must hide it.
			if (i > 0)
			{
				Assert.Contains("Anuncio: banner oculto", inicio);
			}
			string salida = Salida(Morir);
			Assert.Contains("Anuncio: banner visible", salida);
			if (salida.Contains("Anuncio: intersticial"))
			{
				partidas.Add(i);
			}
		}
		Assert.True(partidas.Count >= 2);
		for (int i = 1; i < partidas.Count; i++)
		{
			Assert.InRange(partidas[i] - partidas[i - 1], 2, 3);
		}
	}

	[Fact]
	public void ElArchivoGuardadoSirveAlJuegoSiguiente()
	{
		Jugar();
		GC.save.score = 0;
		GC.gameCenter.score = 0;
		Comer(Siguiente<Gema>(), true);
		Morir();
		Hasta(() => TextoDe<HighScore>() == "1", 4);

		// A new run given Datos, waiting 12 seconds and then tapping, must end with a last line
		// that shows the game running and the best of 1 set above.
		string salida = Proceso("--platform Android", Datos, "wait 12", "tap");
		string ultima = salida.Trim().Split('\n').Last();
		Assert.Contains("motor=Running", ultima);
		Assert.Contains("mejor=1", ultima);
	}

	[Fact]
	public void LaAnaliticaRegistraElInicioDePartidaYEnviaAlPasarAlFondo()
	{
		Titulo();
		Assert.Contains("Analitica: evento Sessiones/MainMenuStart/Touch/1", Salida(() => C("tap")));
		Assert.Contains("Analitica: envio de hits", Salida(() => C("background")));
		C("foreground");
	}

	[Fact]
	public void VolverAlJuegoDesbloqueaElBotonDeCompartir()
	{
		Jugar();
		Morir();
		C("wait 0.5");
		Assert.Contains("publicado", TocarFacebook());
		// A second tap posts nothing; the button posts again only after going to the background
		// and back.
		Assert.DoesNotContain("publicado", TocarFacebook());
		C("background");
		C("foreground");
		Assert.Contains("publicado", TocarFacebook());
	}
}
