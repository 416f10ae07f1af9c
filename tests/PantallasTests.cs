/*
 * Tests drive the title screen, its panels and the scenery through host commands, reading open
 * panels from the "paneles=[...]" part of the returned state and everything else from live
 * objects. The scenery test reloads the level until the wanted background appears. The language
 * test builds HLang under chosen UI cultures and restores both the culture and GC.lang in finally,
 * so later tests see the default texts.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

/// <summary>
/// The exit dialog, the credits, the scenery and the two languages.
/// </summary>
public class PantallasTests
{
	[Fact]
	public void LaTeclaAtrasPreguntaAntesDeSalir()
	{
		Titulo();
		Assert.Contains("paneles=[salida]", C("press Escape"));
		C("wait 0.1");
		Assert.Equal(GC.lang.textoSalir, Activos<TextoSalida>().Single().text.text);
		// A tap while the exit panel is open does not start play: the motor stays Ready.
		C("tap");
		Assert.Equal(HMotor.HMotorEstado.Ready, Motor.estado);
		Assert.Contains("paneles=[]", C("tap BotonCancel"));
		C("press Escape");
		C("wait 0.1");
		// BotonOk sets Bucle.salir; finally clears it so the flag does not carry into later tests.
		try
		{
			C("tap BotonOk");
			Assert.True(Bucle.salir);
		}
		finally
		{
			Bucle.salir = false;
		}
	}

	[Fact]
	public void ElBotonDeInformacionMuestraYOcultaLosCreditos()
	{
		Titulo();
		Transform titulo = Activos<Titulo>().Single().transform;
		float altura = titulo.position.y;
		Assert.Contains("paneles=[creditos]", C("tap BotonInfo"));
		C("wait 1");
		Assert.Equal(HMotor.HMotorEstado.Ready, Motor.estado);
		TextMesh texto = Activos<CreditosTitulo>().Single().text;
		Assert.Equal(GC.lang.textoCreditosUno, texto.text);
		Assert.Equal(1f, texto.color.a);
		// Showing the credits lifts the title by 0.9 while the motor stays Ready.
		Assert.Equal(altura + 0.9f, titulo.position.y, 3);
		C("tap BotonInfo");
		// The second tap marks the credits Inactivo at once, but the text fades over the next
		// frames, and within a second the panel closes and the title returns to its height.
		Assert.Equal(Creditos.Estado.Inactivo, Motor.creditos.estado);
		C("wait 0.3");
		Assert.True(texto.color.a < 1);
		Assert.Contains("paneles=[]", C("wait 1"));
		Assert.Equal(altura, titulo.position.y);
	}

	static Background Fondo(Background.BackgroundTipo tipo)
	{
		// The background is chosen on each load, so the level is reloaded up to 20 times until the
		// wanted type shows; otherwise the assert fails.
		for (int i = 0; i < 20 && Activos<Background>().Single().tipo != tipo; i++)
		{
			Nivel();
		}
		Background fondo = Activos<Background>().Single();
		Assert.Equal(tipo, fondo.tipo);
		return fondo;
	}

	[Fact]
	public void LaPlayaTieneNubesYOlasYElDesiertoRayos()
	{
		Assert.True(Fondo(Background.BackgroundTipo.Playa).Playa.activeSelf);
		Transform nube = Activos<ControladorNubes>().Single().nube1.transform;
		Transform ola = Activos<Ola>().First().transform;
		float x = nube.position.x, y = ola.position.y;
		C("wait 0.5");
		// The cloud drifts 0.3 to the left in 0.5 s, while the wave moves vertically.
		Assert.Equal(x - 0.3f, nube.position.x, 2);
		Assert.NotEqual(y, ola.position.y);

		Background fondo = Fondo(Background.BackgroundTipo.Desierto);
		Assert.False(fondo.Playa.activeSelf);
		SpriteRenderer suelo = Activos<SueloRayo>().Single().GetComponent<SpriteRenderer>();
		float maximo = 0, minimo = 1, fijo = 0;
		bool rayo = false;
		// 600 frames of 0.02 s give 12 s of desert, enough to see a lightning state of 1, a fixed
		// sky light at full alpha, and the lit ground swing over the full 0 to 1 alpha range.
		for (int i = 0; i < 600; i++)
		{
			C("wait 0.02");
			rayo |= Activos<Rayo>().Single().estado == 1;
			fijo = System.Math.Max(fijo, Activos<CieloIlumFijo>().Max(c => c.GetComponent<SpriteRenderer>().color.a));
			if (suelo.enabled)
			{
				maximo = System.Math.Max(maximo, suelo.color.a);
				minimo = System.Math.Min(minimo, suelo.color.a);
			}
		}
		Assert.True(rayo);
		Assert.Equal(1f, maximo);
		Assert.Equal(0f, minimo);
		Assert.Equal(1f, fijo);
	}

	[Fact]
	public void LosTextosSiguenElIdiomaDelSistema()
	{
		CultureInfo antes = CultureInfo.CurrentUICulture;
		try
		{
			// HLang takes its texts from the UI culture at construction, so instances built under
			// en-US and es-ES must differ, and the score text must still carry the number.
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			HLang ingles = new HLang();
			CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
			GC.lang = new HLang();
			Assert.NotEqual(ingles.textoSalir, GC.lang.textoSalir);
			Assert.NotEqual(ingles.TextoPuntaje(12), GC.lang.TextoPuntaje(12));
			Assert.Contains("12", GC.lang.TextoPuntaje(12));
			Titulo();
			C("press Escape");
			C("wait 0.1");
			Assert.Equal(GC.lang.textoSalir, Activos<TextoSalida>().Single().text.text);
		}
		finally
		{
			CultureInfo.CurrentUICulture = antes;
			GC.lang = new HLang();
		}
	}
}
