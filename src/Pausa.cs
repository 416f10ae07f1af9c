/*
 * Pause button anchored to the top-right corner, inset 8% of screen width from both edges. While
 * the camera zoom is below 1, or outside play mode, it only re-places itself. Otherwise it fades
 * in while HMotor is Running and out in other states, using unscaled time, and a tap calls
 * HMotor.Pause. Update sets Time.timeScale to 1 before this work and to HMotor's factorDelta after
 * it.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class Pausa : Boton 
{
	float alpha;
	
	SpriteRenderer spriteRenderer;
	protected override void Update ()
	{
		if(!Application.isPlaying || GameController.Instance.hCamera.zoom<1)
		{
			SetAssets();
			Vector3 c = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-Screen.width*(0.08f),
			                                                       Screen.height-Screen.width*(0.08f),
			                                                       Camera.main.nearClipPlane*(GameController.Instance.hCamera.zoom)));
			
			Vector3 b = transform.position;
			b.x = c.x;
			b.y = c.y;
			transform.position = b;
	       
		}
		else
		{
			Time.timeScale = 1;
			if(HMotor.Instance.estado == HMotor.HMotorEstado.Running)
			{
				
				if(alpha < 1)
				{
					 
				 	// Unscaled time keeps the fade moving even when timeScale is 0. At 60 fps the
				 	// step is about 0.083, so alpha reaches 1 in about 12 frames.
				 	if(1-alpha <= Time.unscaledDeltaTime*5)
						alpha = 1;
					else
						alpha += Time.unscaledDeltaTime*5;
					
					Color c = spriteRenderer.color;
					c.a = alpha;
					spriteRenderer.color = c;
				}
				// Taps are only detected while the game is not already paused.
				if(!HMotor.Instance.paused)
					base.Update ();
			}		
			else if(alpha > 0)
			{
				if(alpha <= Time.unscaledDeltaTime*5)
					alpha = 0;
				else
					alpha -= Time.unscaledDeltaTime*5;
					
				Color c = spriteRenderer.color;
				c.a = alpha;
				spriteRenderer.color = c;
						
			}
			Time.timeScale = HMotor.Instance.factorDelta;
		}
	}
	
	private void SetAssets()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/pausa");	
	}
	
	void Awake()
	{
		SetAssets();
		alpha = 0;
		Color c = this.spriteRenderer.color;
		c.a = alpha;
		spriteRenderer.color = c;
	}
	
	void Start()
	{
		Vector3 c = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-Screen.width*(0.08f),
	                                                       Screen.height-Screen.width*(0.08f),
	                                                       Camera.main.nearClipPlane*(GameController.Instance.hCamera.zoom)));
	
       	Vector3 b = transform.position;
        b.x = c.x;
        b.y = c.y;
		transform.position = b;
	}
	
	protected override void Tocado ()
	{
		HMotor.Instance.Pause();
		GameController.Instance.ads.justReload = false;
	}
}
