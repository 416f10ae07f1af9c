// Stand-in for the analytics plug-in (analytics service, not rebuilt): each hit is printed.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession()
	{
		Debug.Log("Analitica: inicio de sesion");
	}

	public void DispatchHits()
	{
		Debug.Log("Analitica: envio de hits");
	}

	public void LogEvent(string categoria, string accion, string etiqueta, long valor)
	{
		Debug.Log("Analitica: evento " + categoria + "/" + accion + "/" + etiqueta + "/" + valor);
	}

	public void LogSocial(string red, string accion, string destino)
	{
		Debug.Log("Analitica: social " + red + "/" + accion + "/" + destino);
	}
}
