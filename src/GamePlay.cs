/*
 * Holds the scene's gameplay references and the set of gem colors in play. Awake moves two random
 * colors from the remaining pool into the available list, and later ActivarColores calls move
 * more. The random-color helpers pick only from the available list. Update forwards to the music
 * controller while the engine is running, in the tutorial or ended, and not while paused.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour {

	public GameObject personajeObject;
	public Personaje personaje;


	public GameObject controladorGemasObject;
	public ControladorGemas controladorGemas;

	public GameObject inputObject;

	public enum GamePlayColor {Rojo, Amarillo, Verde, Violeta};
	public List<GamePlayColor> coloresRestantes;
	public List<GamePlayColor> coloresAux;
	public List<GamePlayColor> coloresDisponibles;

	public bool aumentarColores;
	private float tiempo;

	private int estado;

	public ControladorMusica controladorMusica;

	private static GamePlay instance;

	/// <summary>
	/// Falls back to a scene search if accessed before Awake sets the instance.
	/// </summary>
	public static GamePlay Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (GamePlay)FindObjectOfType(typeof(GamePlay));
			}
			return instance;
		}
	}

	void Awake()
	{	

		instance = this;

		coloresRestantes = new List<GamePlayColor>();
		coloresRestantes.Add(GamePlayColor.Rojo);
		coloresRestantes.Add(GamePlayColor.Amarillo);
		coloresRestantes.Add(GamePlayColor.Verde);
		coloresRestantes.Add(GamePlayColor.Violeta);

		coloresDisponibles = new List<GamePlayColor>();

		coloresAux = new List<GamePlayColor>();



		ActivarColores(2);

	}


	void Update()
	{
		if(HMotor.Instance.paused) return;

		if(HMotor.Instance.estado == HMotor.HMotorEstado.Running || HMotor.Instance.estado == HMotor.HMotorEstado.Tutorial || HMotor.Instance.estado == HMotor.HMotorEstado.End)
			controladorMusica.Update();
	}



	public void ActivarColores(int _activar)
	{
		// Each pass removes a random color from the pool, so a color never appears twice. Once the
		// pool is empty, extra passes do nothing.
		for(int i=0; i< _activar; i++)
		{

			int m = coloresRestantes.Count;
			if(m > 0 )
			{
				int k = Random.Range(0, m);
				
				GamePlayColor a = coloresRestantes[k];
				coloresRestantes.RemoveAt(k);
				
				coloresDisponibles.Add(a);
				
			}
			
		}
		
	}


	/// <summary>
	/// Returns Rojo when no color has been activated yet.
	/// </summary>
	public GamePlayColor GetRandomColor()
	{
		if(coloresDisponibles.Count > 0)
		{

			int k = Random.Range(0, coloresDisponibles.Count);
			return coloresDisponibles[k];

		}

		else return GamePlayColor.Rojo;

	}


	/// <summary>
	/// Needs at least one available color other than _color. The list holds no duplicates, because
	/// ActivarColores never repeats a color.
	/// </summary>
	public GamePlayColor GetRandomColorExepto(GamePlayColor _color)
	{
		coloresAux.Clear();
		int count = coloresDisponibles.Count;

		for(int i=0; i<count ; i++)
		{
			GamePlayColor c = coloresDisponibles[i];
			if(c != _color)
			{
				coloresAux.Add(c);
			}

		}

		return coloresAux[Random.Range(0, coloresAux.Count)];


	}


	public int GetColoresActivos()
	{
		return coloresDisponibles.Count;
	}

}
