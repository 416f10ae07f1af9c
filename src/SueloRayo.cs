/*
 * Flashes the ground glow on request. Prendiendo enables the sprite and fades it in, Apagar fades
 * it out, and Apagado hides it. Rayo sets Prendiendo during its bolt animation. In the editor the
 * glow stays fully visible.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SueloRayo : MonoBehaviour {

	private SpriteRenderer spriteRenderer;

	public enum Estado {Apagado, Prendiendo, Apagar};
	
	public Estado estado;

	private float alpha;

	// Use this for initialization
	void SetAssets () {
		
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/destello");
		
	}


	void Start()
	{
		SetAssets();

		alpha = 0;
		Color color = spriteRenderer.color;
		color.a = alpha;
		spriteRenderer.color = color;


		estado = Estado.Apagado;
	}
	
	
	void Update () {

		switch(estado)
		{
		case Estado.Apagado:

			// Disabling the renderer hides the glow outright while idle, rather than only leaving
			// alpha at 0.
			if(spriteRenderer.enabled)
			{
				spriteRenderer.enabled = false;
			}

			break;

		case Estado.Prendiendo:

			if(!spriteRenderer.enabled)
			{
				spriteRenderer.enabled = true;
			}
			
			// Fades in at 10 per second, about 0.1 s, then moves straight to fading out.
			if(1-alpha <= Time.deltaTime*10)
			{
				alpha = 1;
				estado = Estado.Apagar;
			}
			else
				alpha += Time.deltaTime*10;
			
			Color color = spriteRenderer.color;
			color.a = alpha;
			spriteRenderer.color = color;
			break;

		case Estado.Apagar:
			// Fades out at 5 units per second, about 0.2 s, then switches off.
			if(alpha <= Time.deltaTime*5)
			{
				alpha = 0;
				estado = Estado.Apagado;
			}
			else
				alpha -= Time.deltaTime*5;
			
			Color color2 = spriteRenderer.color;
			color2.a = alpha;
			spriteRenderer.color = color2;
			
			break;

		}


		if(!Application.isPlaying)
		{
			SetAssets();
			// The editor preview overrides whatever the state machine set this frame.
			Color color2 = spriteRenderer.color;
			color2.a = 1;
			spriteRenderer.color = color2;
			spriteRenderer.enabled = true;
		}

	}
	
	
}
