using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part of the start: options, typed commands, 60 frames a second and one status
/// line after each command.
/// </summary>
public static class Anfitrion
{
	public const float Cuadro = 1f / 60;

	public static void Main(string[] args)
	{
		Iniciar(args);
		string linea;
		while (!Bucle.salir && (linea = Console.ReadLine()) != null)
		{
			if (linea.Trim() != "")
			{
				Console.WriteLine(Ejecutar(linea));
			}
		}
	}

	/// <summary>
	/// Options --platform NAME (a RuntimePlatform) and --seed N; loads "Logo".
	/// </summary>
	public static void Iniciar(params string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--platform":
					Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
					break;
				case "--seed":
					UnityEngine.Random.seed = int.Parse(args[i + 1]);
					break;
				default:
					throw new ArgumentException("opcion desconocida: " + args[i]);
			}
		}
		Escenas.Registrar();
		Application.LoadLevel("Logo");
		Bucle.Cuadro(Cuadro);
	}

	/// <summary>
	/// wait SECONDS, press KEY, tap [NAME], background, foreground; returns the status line.
	/// </summary>
	public static string Ejecutar(string linea)
	{
		string[] partes = linea.Trim().Split(' ', 2);
		switch (partes[0])
		{
			case "wait":
				int cuadros = (int)Math.Round(float.Parse(partes[1], CultureInfo.InvariantCulture) / Cuadro);
				for (int i = 0; i < cuadros && !Bucle.salir; i++)
				{
					Bucle.Cuadro(Cuadro);
				}
				break;
			case "press":
				Input.Pulsar(Enum.Parse<KeyCode>(partes[1]));
				Bucle.Cuadro(Cuadro);
				break;
			case "tap":
				Vector2 punto = new Vector2(Screen.width / 2f, Screen.height / 2f);
				if (partes.Length > 1)
				{
					GameObject o = Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).FirstOrDefault(g => g.name == partes[1]);
					if (o == null)
					{
						return "no hay " + partes[1] + " | " + Estado();
					}
					Collider2D c = o.collider2D;
					punto = Camera.main.WorldToScreenPoint(c != null ? c.transform.TransformPoint(((BoxCollider2D)c).offset) : o.transform.position);
				}
				Input.Tocar(punto);
				Bucle.Cuadro(Cuadro);
				break;
			case "background":
			case "foreground":
				Bucle.Enviar("OnApplicationPause", partes[0] == "background");
				break;
			default:
				return "comando desconocido: " + linea + " | " + Estado();
		}
		return Estado();
	}

	/// <summary>
	/// Game time, level state, score and best, the character, what falls, panels and background.
	/// </summary>
	public static string Estado()
	{
		string s = F("t={0:F2} escena={1}", Time.time, Bucle.escena);
		if (Object.FindObjectsOfType(typeof(GUITexture)).Any(g => ((GUITexture)g).enabled))
		{
			s += " cargando";
		}
		HMotor motor = HMotor.Instance;
		if (motor == null)
		{
			return s;
		}
		Personaje p = GamePlay.Instance.personaje;
		s += F(" motor={0} puntos={1} mejor={2} personaje={3} color={4} carril={5} especial={6}",
			motor.estado, Score.Instance.puntaje, GameController.Instance.save.score, p.estado, p.tipo, Carril(p.transform.position.x), p.estadoEspecial);
		s += " caen=[" + string.Join("; ", Object.FindObjectsOfType(typeof(ObjetoCaer)).Cast<ObjetoCaer>()
			.Where(o => o.estado == ObjetoCaer.Estado.Normal && !(o is GemaInicio))
			.Select(o => F("{0} {1} {2} {3:F1}", o.GetType().Name, o is Gema g ? g.tipo.ToString() : "-", Carril(o.transform.position.x), o.transform.position.y))) + "]";
		string[] paneles = { motor.paused ? "pausa" : null, motor.mensajeExit.activeSelf ? "salida" : null,
			motor.creditos.gameObject.activeSelf ? "creditos" : null, motor.pantallaFinal.activeSelf ? "final" : null };
		Background fondo = (Background)Object.FindObjectOfType(typeof(Background));
		return s + " paneles=[" + string.Join(",", paneles.Where(n => n != null)) + "] fondo=" + fondo.tipo;
	}

	/// <summary>
	/// The lane nearest to x.
	/// </summary>
	public static int Carril(float x)
	{
		float[] carriles = Grid.Instance.posiciones;
		return Enumerable.Range(0, carriles.Length).OrderBy(i => Math.Abs(carriles[i] - x)).First();
	}

	static string F(string formato, params object[] valores)
	{
		return string.Format(CultureInfo.InvariantCulture, formato, valores);
	}
}
