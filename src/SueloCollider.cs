/*
 * Ground trigger for a linked falling object: on the first ground contact, a Normal object starts
 * breaking and its rigidbody stops.
 */
using UnityEngine;

public class SueloCollider : MonoBehaviour
{
	public ObjetoCaer objeto;

	void OnEnable()
	{
	
	}

	void OnTriggerEnter2D ( Collider2D _col )
	{
		if ( _col.gameObject.CompareTag ( "Suelo" ) )
		{
			if ( objeto.estado == ObjetoCaer.Estado.Normal )
			{
				objeto.estado = ObjetoCaer.Estado.Romper;
				Vector2 velocidad = objeto.rigidbody2D.velocity;
				velocidad.y = 0f;
				velocidad.x = 0f;
				objeto.rigidbody2D.velocity = velocidad;
			}
			else if ( objeto.estado == ObjetoCaer.Estado.Romper || objeto.estado == ObjetoCaer.Estado.Desaparecer )
			{
                // An object that is already breaking in mid-air stops falling once it reaches the
                // ground.
                objeto.romperAire = false;
                Vector2 velocidad = objeto.rigidbody2D.velocity;
                velocidad.y = 0f;
                velocidad.x = 0f;
                objeto.rigidbody2D.velocity = velocidad;
            }
		}
	}
}
