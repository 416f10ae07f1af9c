using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game, started once per test process on Android as the player starts it; each test loads
/// "Nivel" and drives it with the host's commands.
/// </summary>
static class Juego
{
	public static readonly string Datos = Path.Combine(Path.GetTempPath(), "pruebas-juego-" + Guid.NewGuid());

	static Juego()
	{
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Datos);
		Anfitrion.Iniciar("--platform", "Android", "--seed", "5");
		Hasta(() => Bucle.escena == "Nivel", 10);
	}

	public static HMotor Motor { get { return HMotor.Instance; } }
	public static Personaje P { get { return GamePlay.Instance.personaje; } }
	public static ControladorGemas Gemas { get { return GamePlay.Instance.controladorGemas; } }
	public static GameController GC { get { return GameController.Instance; } }

	/// <summary>
	/// Runs a host command; an error logged by a script fails the test.
	/// </summary>
	public static string C(string comando)
	{
		int errores = Bucle.errores;
		string estado = Anfitrion.Ejecutar(comando);
		Assert.Equal(errores, Bucle.errores);
		return estado;
	}

	public static void Hasta(Func<bool> condicion, float segundos)
	{
		for (float t = 0; !condicion(); t += Anfitrion.Cuadro)
		{
			Assert.True(t < segundos, "no llego a tiempo: " + Anfitrion.Estado());
			C("wait " + Anfitrion.Cuadro.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public static void Nivel(bool primeraVez = false, bool tutorialHecho = true)
	{
		GC.firstTimePlayed = primeraVez;
		GC.save.tutorial = tutorialHecho;
		Application.LoadLevel("Nivel");
		C("wait 0.02");
	}

	/// <summary>
	/// Loads the level and waits until the title takes a tap.
	/// </summary>
	public static void Titulo(bool tutorialHecho = true)
	{
		Nivel(false, tutorialHecho);
		Hasta(() => Motor.estado == HMotor.HMotorEstado.Ready, 12);
		C("wait 0.5");
	}

	/// <summary>
	/// Loads the level and taps the title once it is ready.
	/// </summary>
	public static void Jugar(bool tutorialHecho = true)
	{
		Titulo(tutorialHecho);
		C("tap");
		Assert.Equal(tutorialHecho ? HMotor.HMotorEstado.Running : HMotor.HMotorEstado.Tutorial, Motor.estado);
	}

	public static int Carril(Component c)
	{
		return Anfitrion.Carril(c.transform.position.x);
	}

	/// <summary>
	/// Steers the character to a lane with the arrow keys.
	/// </summary>
	public static void IrA(int carril)
	{
		for (int i = 0; i < 8 && Carril(P) != carril; i++)
		{
			C(Carril(P) < carril ? "press RightArrow" : "press LeftArrow");
			C("wait 0.25");
		}
		Assert.Equal(carril, Carril(P));
	}

	public static T[] Activos<T>() where T : Object
	{
		return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	/// <summary>
	/// The newest falling object of that kind, once one shows.
	/// </summary>
	public static T Siguiente<T>() where T : ObjetoCaer
	{
		T objeto = null;
		Hasta(() => (objeto = Activos<T>().Where(o => o.estado == ObjetoCaer.Estado.Normal && !(o is GemaInicio))
			.OrderByDescending(o => o.transform.position.y).FirstOrDefault()) != null, 20);
		return objeto;
	}

	/// <summary>
	/// Clears what falls below the object, steers under it and waits until it is eaten or gone;
	/// a gem of the character's own colour when propia.
	/// </summary>
	public static void Comer(ObjetoCaer objeto, bool propia = false)
	{
		foreach (ObjetoCaer o in Activos<ObjetoCaer>().Where(o => o.transform.position.y < objeto.transform.position.y))
		{
			o.gameObject.SetActive(false);
		}
		IrA(Carril(objeto));
		Hasta(() =>
		{
			if (propia)
			{
				((Gema)objeto).tipo = P.tipo;
			}
			return objeto.estado != ObjetoCaer.Estado.Normal;
		}, 10);
	}

	/// <summary>
	/// Lets a gem of another colour fall into the mouth.
	/// </summary>
	public static void Morir()
	{
		Gema gema = Siguiente<Gema>();
		gema.tipo = GamePlay.Instance.GetRandomColorExepto(P.tipo);
		Comer(gema);
		Hasta(() => Motor.estado == HMotor.HMotorEstado.End, 5);
	}

	/// <summary>
	/// What the game prints while the action runs.
	/// </summary>
	public static string Salida(Action accion)
	{
		TextWriter antes = Console.Out;
		StringWriter salida = new StringWriter();
		Console.SetOut(salida);
		try
		{
			accion();
		}
		finally
		{
			Console.SetOut(antes);
		}
		return salida.ToString();
	}

	/// <summary>
	/// Runs the start as its own process with these options, data folder and typed commands.
	/// </summary>
	public static string Proceso(string opciones, string datos, params string[] comandos)
	{
		ProcessStartInfo inicio = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Anfitrion.dll") + " " + opciones)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		inicio.Environment["XDG_CONFIG_HOME"] = datos;
		using (Process p = Process.Start(inicio))
		{
			p.StandardInput.Write(string.Join("\n", comandos) + "\n");
			p.StandardInput.Close();
			string salida = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return salida;
		}
	}
}
