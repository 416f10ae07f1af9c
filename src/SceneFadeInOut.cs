/*
 * Fades a covering sprite: it starts opaque, fades out over tiempo seconds and then hides the
 * renderer; setting estado to FadeIn from outside brings it back to opaque and sets terminado on
 * every frame it stays at full alpha.
 */
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour 
{
	public bool terminado;
	public float tiempo = 1.5f;
	float alpha;
	SpriteRenderer spriteRenderer;
	public Estado estado;

	public enum Estado
	{
		Nada,
		FadeIn,
		FadeOut
	}

	void Awake()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
	}

	void Start () 
	{
		alpha = 1;
		estado = Estado.FadeOut;
		terminado = false;
	}

	void Update () 
	{
		terminado = false;

		switch (estado) 
		{
			case Estado.Nada:
			if(spriteRenderer.enabled)
			{
				spriteRenderer.enabled = false;
			}
			break;
				
			case Estado.FadeIn:
			
			if(!spriteRenderer.enabled)
			{
				spriteRenderer.enabled = true;
			}
			
			// Alpha moves by deltaTime / tiempo per frame; with tiempo 1.5 at 60 fps that is about
			// 0.011, so a full fade takes about 90 frames.
			float auxFade = (1/tiempo) * Time.deltaTime;
			
			if((1 - alpha) <= auxFade)
			{
				alpha = 1;
				terminado = true;
			}
			else
			{
				alpha += auxFade;
			}
			
			Color color = spriteRenderer.color;
			color.a = alpha;
			spriteRenderer.color = color;
			break;
		
			case Estado.FadeOut:
			
			if(!spriteRenderer.enabled)
			{
				spriteRenderer.enabled = true;
			}
			
			auxFade = (1/tiempo) * Time.deltaTime;
			
			if(alpha > 0)
			{
				if(alpha <= auxFade)
				{
					alpha = 0;
					estado = Estado.Nada;
					}
					else
					{
						alpha -= auxFade;
					}
				}
			
				color = spriteRenderer.color;
				color.a = alpha;
				spriteRenderer.color = color;
				
			break;
		}
	}
}
