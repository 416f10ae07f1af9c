/*
 * Info button that toggles the credits panel and keeps itself pinned near the lower-left corner.
 * It starts transparent, fades in while HMotor is Ready or Preparando, and deactivates itself once
 * play is Running or in Tutorial. A tap opens the credits and swaps to a mirrored arrow sprite; a
 * later tap marks the credits Inactivo and restores the info sprite.
 */
using UnityEngine;


[ExecuteInEditMode()]
public class BotonInfo : Boton 
{
	SpriteRenderer spriteRender;
	
	Sprite volver, normal;
		// Use this for initialization

	void Awake()
	{
		spriteRender = gameObject.GetComponent<SpriteRenderer>();
		normal = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/info");
		volver = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/flecha normal");
		spriteRender.sprite = normal;	
		SetPosicion();
	}
	
	// Use this for initialization
	void Start () {
		Color c = spriteRender.color;
		c.a = 0;
		spriteRender.color = c;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		base.Update();
		SetPosicion();
		
		if(HMotor.Instance.estado == HMotor.HMotorEstado.Ready || HMotor.Instance.estado == HMotor.HMotorEstado.Preparando )
		{
			Color c = spriteRender.color;
			// At 60 frames per second this adds about 0.083 per frame, so it reaches full opacity
			// in roughly 0.2 seconds.
			c.a += Time.deltaTime*5;
			spriteRender.color = c;
			
		}
		if(HMotor.Instance.estado == HMotor.HMotorEstado.Running || HMotor.Instance.estado == HMotor.HMotorEstado.Tutorial)
			gameObject.SetActive(false);
				
	}
	
	void SetPosicion()
	{
		// The point is inset 8% of screen width from both the left and bottom edges, so the inset
		// is equal in pixels on both axes; depth scales with the camera zoom.
		Vector3 cam = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*(0.08f),
		                                                         Screen.width*(0.08f),
		                                                         Camera.main.nearClipPlane*(GameController.Instance.hCamera.zoom)));
		
       	Vector3 pos = transform.position;
        pos.x = cam.x;
        pos.y = cam.y;
		transform.position = pos;
	}
	
	protected override void Tocado ()
	{
		if(!HMotor.Instance.creditos.gameObject.activeSelf)
		{
			HMotor.Instance.creditos.gameObject.SetActive(true);
			spriteRender.sprite = volver;
			Vector3 s = transform.localScale;
			// A negative x scale mirrors the arrow sprite horizontally.
			s.x = -Mathf.Abs(0.6f);
			s.y = 0.6f;
			transform.localScale = s;
		}
		else
		{
			
			// Only the state changes here; the credits object stays active while its texts fade
			// out.
			HMotor.Instance.creditos.estado = Creditos.Estado.Inactivo;
			spriteRender.sprite = normal;
			Vector3 s = transform.localScale;
			s.x = Mathf.Abs(0.65f);
			s.y = 0.65f;
			transform.localScale = s;
		}
	}
}
