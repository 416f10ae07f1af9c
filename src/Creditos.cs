/*
 * Holds the credits panel state, reset to Activo each time the panel is enabled.
 */
using UnityEngine;

public class Creditos : MonoBehaviour {
	public enum Estado
	{
		Activo,
		Inactivo,	
	}
	
	public Estado estado;
	
	
	void OnEnable()
	{
		estado = Estado.Activo;
	}
}
