/*
 * Intro gem with a random colour. It waits delay seconds, falls under its own aceleracion, and can
 * be broken only through PersonajeCollider, because its trigger handler ignores contacts. At the
 * end of its fade it sets muerta instead of deactivating.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GemaInicio : Gema
{
	public bool muerta;
	public float delay;
	private float tiempoDelay;
	
	protected override void Awake ()
	{
		base.Awake ();

        // Awake runs before OnEnable, so Gema.OnEnable then reuses this random tipo.
        tipo = GamePlay.Instance.GetRandomColor ();
		switch ( tipo )
		{
		case GamePlay.GamePlayColor.Rojo:
			spriteRenderer.sprite = Gema.spriteRoja;
			animationRomper = Gema.animationRomperRojo;
			break;
		case GamePlay.GamePlayColor.Amarillo:
			spriteRenderer.sprite = Gema.spriteAmarilla;
			animationRomper = Gema.animationRomperAmarillo;
			break;
		case GamePlay.GamePlayColor.Verde:
			spriteRenderer.sprite = Gema.spriteVerde;
			animationRomper = Gema.animationRomperVerde;
			break;
		case GamePlay.GamePlayColor.Violeta:
			spriteRenderer.sprite = Gema.spriteVioleta;
			animationRomper = Gema.animationRomperMorado;
			break;
		}

		transform.rotation = Quaternion.Euler ( 0, 0, 0);
	}

	protected override void OnEnable()
	{
		base.OnEnable ();
		transform.rotation = Quaternion.Euler ( 0, 0, 0);
	}

	protected override void OnTriggerEnter2D ( Collider2D _col )
	{
	}

	protected override void UpdateNormal()
	{
		// Both the fall and the delay clock advance only while the scene fade is idle.
		if ( HMotor.Instance.fade.estado == SceneFadeInOut.Estado.Nada )
		{
			if ( tiempoDelay > delay)
			{
				velocidad.y -= aceleracion * Time.fixedDeltaTime;
				rigidbody2D.MovePosition ( rigidbody2D.position + velocidad * Time.smoothDeltaTime);
			}
			tiempoDelay += Time.deltaTime;
		}
	}

	protected override void UpdateDesaparecer ()
	{
		Quaternion q = transform.rotation;
		q.z = 0;
		transform.rotation = q;

		// With tiempoDesaparecer 0.5, alpha drops by 2 per second and reaches 0 after about 0.5 s;
		// the object stays active.
		if (alpha < Time.deltaTime/tiempoDesaparecer)
		{
			alpha = 0;
			muerta = true;
		}
		else
			alpha -= Time.deltaTime/tiempoDesaparecer;

		Color color = spriteRenderer.color ;
		color.a = alpha;
		spriteRenderer.color = color;
		spriteRenderer.sprite = animationRomper.getKeyFrame ( tiempoAnimRomper, false );
		tiempoAnimRomper += Time.deltaTime;
	}
}
