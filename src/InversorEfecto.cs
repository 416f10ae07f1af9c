/*
 * Grows from zero to a uniform scale of 1.8 over tiempo seconds after each enable and holds there.
 * Once desactivar is set, it shrinks at the same rate and deactivates itself.
 */
using UnityEngine;

public class InversorEfecto : MonoBehaviour
{
	public float tiempo;

	public bool desactivar;

	void Start()
	{
	}

	void OnEnable()
	{
		Vector3 scale = transform.localScale;
		scale.x = 0;
		scale.y = 0;
		scale.z = 0;
		transform.localScale = scale;
		desactivar = false;
	}

	void Update()
	{
		if ( desactivar)
		{
			Vector3 scale = transform.localScale;
			if ( scale.x < Time.deltaTime )
			{
				scale.x = 0;
				scale.y = 0;
				scale.z = 0;
				gameObject.SetActive ( false );
			}
			else
			{
				// The rate is 1.8/tiempo per second; with tiempo 0.5 that is 3.6, so growing or
				// shrinking takes 0.5 s.
				scale.x -= 1.8f / tiempo * Time.deltaTime;
				scale.y -= 1.8f / tiempo * Time.deltaTime;
				scale.z -= 1.8f / tiempo * Time.deltaTime;
			}
			transform.localScale = scale;
		}
		else
		{
			Vector3 scale = transform.localScale;
			if ( ( 1.8f - scale.x ) < Time.deltaTime )
			{
				scale.x = 1.8f;
				scale.y = 1.8f;
				scale.z = 1.8f;
			}
			else
			{
				scale.x += 1.8f / tiempo * Time.deltaTime;
				scale.y += 1.8f / tiempo * Time.deltaTime;
				scale.z += 1.8f / tiempo * Time.deltaTime;
			}

			transform.localScale = scale;
		}
	}

	public void Desactivar()
	{ 
	}
}
