using UnityEngine;

/// <summary>
/// Texts in Spanish when the system is in Spanish, in English otherwise.
/// </summary>
public class HLang
{
	public string textoSalir;
	public string textoCreditosUno;
	public string textoCreditosTres;
	public string textoCreditosZallerel;
	private string textoPuntaje;

	public HLang()
	{
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			textoSalir = "¿Quieres salir del juego?";
			textoCreditosUno = "Creado por";
			textoCreditosTres = "Música";
			textoCreditosZallerel = "\"Zallerel\" (arte)";
			textoPuntaje = "¡Comí {0} gemas! ¿Puedes superarme?";
		}
		else
		{
			textoSalir = "Do you want to quit the game?";
			textoCreditosUno = "Created by";
			textoCreditosTres = "Music";
			textoCreditosZallerel = "\"Zallerel\" (art)";
			textoPuntaje = "I ate {0} gems! Can you beat me?";
		}
	}

	public string TextoPuntaje(int _puntaje)
	{
		return string.Format(textoPuntaje, _puntaje);
	}
}
