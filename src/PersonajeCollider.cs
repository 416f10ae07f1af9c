/*
 * When the mouth-tagged collider touches the linked intro gem while it is Normal, this breaks the
 * gem, stops its rigidbody and wakes the player with the gem's colour.
 */
using UnityEngine;

public class PersonajeCollider : MonoBehaviour 
{
	public GemaInicio objeto;

	void OnEnable()
	{
	
	}

	void OnTriggerEnter2D ( Collider2D _col )
	{
		if ( objeto.estado == ObjetoCaer.Estado.Normal )
		{
			if ( _col.gameObject.CompareTag ( "Boca" ) )
			{
				objeto.estado = ObjetoCaer.Estado.Romper;
				Vector2 velocidad = objeto.rigidbody2D.velocity;
				velocidad.y = 0f;
				velocidad.x = 0f;				
				objeto.rigidbody2D.velocity = velocidad;
				GamePlay.Instance.personaje.Despertar ( objeto.tipo );
			}
		}
	}
}
