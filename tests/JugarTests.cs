/*
 * Each test starts a run through the shared helpers, which load "Nivel" and tap the title, then
 * rigs the live singletons (gem colours, wave odds, flags) and steps the game one host command at
 * a time. Assertions read state back from those same instances after each step. All tests share
 * the one game process that Juego starts, and they run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

/// <summary>
/// Play, power-ups, pause and mute, game over and replay.
/// </summary>
public class JugarTests
{
	[Fact]
	public void SeConduceConTeclasYToquesYSeComenGemasDelColorPropio()
	{
		// Jugar taps with the tutorial done, so the run is already Running, and the character
		// starts in lane 2.
		Jugar();
		Assert.Equal(2, Carril(P));
		C("press RightArrow");
		C("wait 0.3");
		Assert.Equal(3, Carril(P));
		// A touch at x 100 moves one lane to the left, so the character goes from lane 3 back to
		// lane 2.
		Input.Tocar(new Vector2(100, 500));
		C("wait 0.3");
		Assert.Equal(2, Carril(P));

		// Siguiente picks the highest Normal gem, and that gem is expected to have just appeared
		// at y 10.
		Gema gema = Siguiente<Gema>();
		Assert.Equal(10, gema.transform.position.y, 0);
		// Giving the gem the character's own colour makes it score when eaten; Comer clears what
		// lies below it and steers underneath.
		gema.tipo = P.tipo;
		Comer(gema);
		Assert.Equal(ObjetoCaer.Estado.Comida, gema.estado);
		Assert.Equal(1, Score.Instance.puntaje);
		Assert.Equal("1", Score.Instance.GetComponent<TextMesh>().text);
		Assert.Equal(Personaje.PersonajeEstado.Comer, P.estado);
	}

	[Fact]
	public void AlgunasGemasCambianElColorConPulsoDeCamaraYOtroColorMata()
	{
		Jugar();
		GamePlay.GamePlayColor color = P.tipo;
		int comidas = 0;
		// Own-colour gems are eaten (propia repaints each one every frame until it is eaten) until
		// the character changes colour; the guard of 6 stops an endless loop.
		while (P.tipo == color)
		{
			Assert.True(comidas++ < 6);
			Comer(Siguiente<Gema>(), true);
		}
		Assert.InRange(comidas, 3, 4);
		Assert.Equal(1, GC.hCamera.estado);
		float escala = 0;
		// The scale is sampled over five 0.02 s frames to catch the peak of the pulse, which must
		// be 1.1 to three places.
		for (int i = 0; i < 5; i++)
		{
			escala = System.Math.Max(escala, P.transform.localScale.x);
			C("wait 0.02");
		}
		Assert.Equal(1.1f, escala, 3);
		Assert.True(GC.hCamera.zoom < 1);
		Assert.True(Camera.main.orthographicSize < 5);
		// Half a second later the camera is back at size 5 and the scale is back at 1.
		C("wait 0.5");
		Assert.Equal(5f, Camera.main.orthographicSize);
		Assert.Equal(1f, P.transform.localScale.x);

		Morir();
		Assert.Equal(Personaje.PersonajeEstado.Muerte, P.estado);
	}

	/// <summary>
	/// The waves bring this power-up only, from 5 s of play on; gems before it are cleared.
	/// </summary>
	static T Especial<T>(int indice) where T : ObjetoCaer
	{
		Gemas.probabilidades = new int[] { 0, 100 };
		Gemas.probabilidadesEspecial = new int[3];
		Gemas.probabilidadesEspecial[indice] = 100;
		T especial = null;
		// Every frame, Normal gems are switched off so the power-up is the first thing the
		// character can reach; polling stops at the first T found.
		Hasta(() =>
		{
			foreach (Gema g in Activos<Gema>().Where(g => g.estado == ObjetoCaer.Estado.Normal))
			{
				g.gameObject.SetActive(false);
			}
			return (especial = Activos<T>().FirstOrDefault()) != null;
		}, 10);
		// The odds are flipped back before returning, so later waves stop favouring the power-up.
		Gemas.probabilidades = new int[] { 100, 0 };
		return especial;
	}

	[Fact]
	public void ElInversorInvierteLaDireccionConSuMusicaYSuAura()
	{
		Jugar();
		Comer(Especial<Inversor>(0));
		Assert.True(P.inversorEfecto.activeSelf);
		Hasta(() => P.estadoEspecial == Personaje.EstadoEspecial.Invertido, 2);
		Assert.True(GamePlay.Instance.controladorMusica.themeInversor.isPlaying);
		C("wait 0.5");
		P.inmortal = true;
		int carril = Carril(P);
		// While inverted, the key toward the wall moves away from it. For example, in lane 2
		// RightArrow leads to lane 1.
		C(carril > 0 ? "press RightArrow" : "press LeftArrow");
		C("wait 0.3");
		Assert.Equal(carril > 0 ? carril - 1 : carril + 1, Carril(P));
		Hasta(() => P.estadoEspecial == Personaje.EstadoEspecial.Normal, 6);
		C("wait 1");
		Assert.False(P.inversorEfecto.activeSelf);
	}

	[Fact]
	public void ElAceleradorTraeGemasSolasMasRapidasYRompeLasDemas()
	{
		Jugar();
		// With numeroCada at 2, another gem can fall beside the accelerator; the one without
		// protegerAcelerador is kept to check that it breaks.
		Gemas.numeroCada = 2;
		Acelerador acelerador = Especial<Acelerador>(1);
		Gema segunda = null;
		Hasta(() => (segunda = Activos<Gema>().FirstOrDefault(g => !g.protegerAcelerador && g.estado == ObjetoCaer.Estado.Normal)) != null, 3);
		Comer(acelerador);
		Hasta(() => Gemas.aceleradorActivado, 2);
		P.inmortal = true;
		Assert.True(GamePlay.Instance.controladorMusica.themeAcelerador.isPlaying);
		C("wait 0.1");
		Assert.True(segunda.romperAire);
		var nuevas = new System.Collections.Generic.HashSet<Gema>();
		// Gems seen above y 9.5 over 60 frames of 0.02 s go into a set, so each counts once; 3 to
		// 5 are expected.
		for (int i = 0; i < 60; i++)
		{
			nuevas.UnionWith(Activos<Gema>().Where(g => g.transform.position.y > 9.5f));
			C("wait 0.02");
		}
		Assert.InRange(nuevas.Count, 3, 5);
		Assert.True(Gemas.aceleracionCopia >= Gemas.aceleradorAceleracion);
		Hasta(() => !Gemas.aceleradorActivado, 6);
	}

	[Fact]
	public void ConElOpalCualquierColorPuntuaYLosColoresCambian()
	{
		Jugar();
		Comer(Especial<Opal>(2));
		Hasta(() => P.estadoEspecial == Personaje.EstadoEspecial.Opal, 1);
		Assert.True(GamePlay.Instance.controladorMusica.themeOpal.isPlaying);
		var colores = new System.Collections.Generic.HashSet<string>();
		// The third path segment of the sprite name is read each frame; more than one distinct
		// value means the colours cycle.
		for (int i = 0; i < 60; i++)
		{
			C("wait 0.02");
			colores.Add(P.GetComponent<SpriteRenderer>().sprite.name.Split('/')[2]);
		}
		Assert.True(colores.Count > 1);
		Gema gema = Siguiente<Gema>();
		// A gem of another colour still scores one point under Opal and does not start the dying
		// state.
		gema.tipo = GamePlay.Instance.GetRandomColorExepto(P.tipo);
		int puntos = Score.Instance.puntaje;
		Comer(gema);
		Assert.Equal(puntos + 1, Score.Instance.puntaje);
		Assert.NotEqual(Personaje.PersonajeEstado.Muriendo, P.estado);
	}

	[Fact]
	public void LaPausaCongelaElJuegoYElSonidoSeSilenciaYVuelve()
	{
		Jugar();
		Gema gema = Siguiente<Gema>();
		Assert.Contains("paneles=[pausa]", C("tap Pausa"));
		float altura = gema.transform.position.y;
		// The gem keeps its height through a full second, so falling stops while paused.
		C("wait 1");
		Assert.Equal(altura, gema.transform.position.y);

		C("tap Mute");
		Assert.True(GC.mute);
		Assert.Equal(0f, AudioListener.volume);
		C("tap Mute");
		Assert.False(GC.mute);
		Assert.Equal(1f, AudioListener.volume);

		// Play closes every panel, and within 0.2 s the gem is falling again.
		Assert.Contains("paneles=[]", C("tap Play"));
		C("wait 0.2");
		Assert.True(gema.transform.position.y < altura);
	}
}
