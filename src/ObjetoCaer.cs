/*
 * Base for falling pickups: a four-state machine (Normal, Comida, Romper, Desaparecer) dispatched
 * from Update, whose per-state methods subclasses override. OnEnable resets speed, spin, alpha and
 * state so the object can be re-enabled. Contact with the mouth-tagged collider moves a Normal
 * object to Comida when the player can eat it. Romper leads into a fade that deactivates the
 * object.
 */
using UnityEngine;

public class ObjetoCaer : MonoBehaviour
{
	public enum Estado
	{
		Normal = 0,
		Comida = 1,
		Romper = 2,
		Desaparecer = 3,
	}
	
	private Vector2 dir;
	private float tiempo;
	
	protected SpriteRenderer spriteRenderer;
	protected float alpha;
	
	protected GameObject o;
	
	public float velocidadInicial;
	public float velocidadInicialAngular;
	public float aceleracion;
	public float tiempoDesaparecer;
	
	public Estado estado;
	
	protected Vector2 velocidad;
	/// <summary>
	/// Parallel vertical speed integrated with the controller's aceleracionCopia; it is used
	/// instead of velocidad while the accelerator is on.
	/// </summary>
	private Vector2 velocidadAux;
	protected float velocidadAngular;

    /// <summary>
    /// Inspector value captured in Awake so that OnEnable can undo subclass changes to
    /// tiempoDesaparecer.
    /// </summary>
    float tiempoDesaparecerInicial;

    public bool romperAire;
	
	protected virtual void SetAssets()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	protected virtual void Awake()
	{
		SetAssets ();
		dir = new Vector2 ();
        tiempoDesaparecerInicial = tiempoDesaparecer;
	}
	
	protected virtual void Start()
	{
	}
	
	protected virtual void OnEnable ()
	{
        tiempo = 0f;
		estado = Estado.Normal;
		alpha = 1f;
		Color c = spriteRenderer.color;
		c.a = alpha;
		spriteRenderer.color = c;
		spriteRenderer.sortingOrder = 1;
		
		velocidad.Set(0f, velocidadInicial);
		velocidadAux.Set(0f, velocidadInicial);
		
		// Random.Range with int bounds excludes 2, so the spin direction is -1 or 1 with equal
		// odds.
		velocidadAngular = velocidadInicialAngular * (UnityEngine.Random.Range(0,2) == 0 ? -1 : 1);

        tiempoDesaparecer = tiempoDesaparecerInicial;

	}
	
	protected virtual void Update()
	{
		if ( HMotor.Instance.paused )
			return;

		if ( Application.isPlaying )
		{
			switch ( estado )
			{
			// stopGemas freezes only Normal objects; eaten, breaking and fading ones keep
			// updating.
			case Estado.Normal:	if(!GamePlay.Instance.controladorGemas.stopGemas) UpdateNormal();		break;
			case Estado.Comida:	UpdateComida();		break;
			case Estado.Romper:	UpdateRomper();		break;
			case Estado.Desaparecer: UpdateDesaparecer(); break;
			}
		}
		else
		{
			SetAssets();
		}
	}

	protected virtual void OnTriggerEnter2D ( Collider2D _col )
	{
		switch ( estado )
		{
		case Estado.Normal:
			if ( _col.gameObject.CompareTag ( "Boca" ) )
			{
				Personaje personaje = GamePlay.Instance.personaje;
				if ( personaje.canEat ( this ) )
				{
					personaje.comer ( this );
					estado = Estado.Comida;
					o = personaje.boca.cuerpo;
				}
			}
			break;
		case Estado.Comida:
			break;
		}
	}

	protected virtual void UpdateNormal ()
	{
		velocidad.y -= GamePlay.Instance.controladorGemas.aceleracion * Time.fixedDeltaTime;
		velocidadAux.y -= GamePlay.Instance.controladorGemas.aceleracionCopia * Time.fixedDeltaTime;

		float vel = 0;
		if ( !GamePlay.Instance.controladorGemas.aceleradorActivado )
		{
			vel = velocidad.y;
		}
		else
		{
			vel = velocidadAux.y;
		}
		Vector2 p = transform.position;
		p.y += vel * Time.smoothDeltaTime;
		transform.position = p;
        rigidbody2D.MoveRotation ( rigidbody2D.rotation + velocidadAngular * Time.smoothDeltaTime);
	}
	
	protected virtual void UpdateComida ()
	{
		Vector3 pos = transform.position;
		
		velocidad.y = 0;
		
		dir.Set ( o.transform.position.x - transform.position.x, o.transform.position.y - transform.position.y );
		dir.Normalize ();
		// Each axis moves at 10 units/s along the normalized direction and snaps to the target
		// when the remaining gap fits within one step; at a deltaTime of 0.02, the step is 0.2
		// units split across the axes.
		if ( Mathf.Abs ( o.transform.position.x - transform.position.x ) <= Mathf.Abs ( dir.x * Time.deltaTime * 10) )
			pos.x = o.transform.position.x;
		else
			pos.x += dir.x * Time.deltaTime * 10;
		
		if ( Mathf.Abs ( o.transform.position.y - transform.position.y ) <= Mathf.Abs ( dir.y * Time.deltaTime * 10) )
			pos.y = o.transform.position.y;
		else
			pos.y += dir.y * Time.deltaTime * 10;
		
		// The object is disabled on the first frame after 0.1 s have accumulated, whether or not
		// it has arrived.
		if ( tiempo > 0.1f )
			gameObject.SetActive ( false );
		tiempo += Time.deltaTime;
		
		transform.position = pos;
	}
	
	protected virtual void UpdateRomper ()
	{
		estado = Estado.Desaparecer;
	}
	
	protected virtual void UpdateDesaparecer ()
	{
		Quaternion q = transform.rotation;
		q.z = 0;
		transform.rotation = q;
		
		// Linear fade over tiempoDesaparecer seconds: with 0.5 s and a deltaTime of 0.02, alpha
		// loses 0.04 per frame and reaches zero after about 25 frames.
		if (alpha < Time.deltaTime/tiempoDesaparecer)
		{
			gameObject.SetActive(false);
			alpha = 0;
		}
		else
			alpha -= Time.deltaTime/tiempoDesaparecer;
		
		Color color = spriteRenderer.color ;
		color.a = alpha;
		spriteRenderer.color = color;
	}
	
	/// <summary>
	/// Only GemaInicio's movement reads aceleracion; the base movement uses the controller's value.
	/// </summary>
	public void setAceleracion ( float _acel)
	{
		aceleracion = _acel;
	}
}
