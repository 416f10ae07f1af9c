/*
 * Fades a cloud sprite in and out on a random schedule: it waits, brightens quickly, dims slowly,
 * and repeats. A three-state machine driven by its own timer runs the cycle. In the editor the
 * sprite is reloaded and kept fully visible.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CieloIlumFijo : MonoBehaviour {

	public enum Tipo {Cerca, Lejos};
	public Tipo tipo;

	private SpriteRenderer spriteRenderer;

	enum Estado {Esperando, Activada, Desactivar};

	private Estado estado;

	private float tiempo;
	private float tiempoApagada;

	private float alpha;

	private float tiempoDesactivar;


	void SetAssets()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		// Tipo only picks the sprite; the timing is the same for both.
		switch(tipo)
		{
		case Tipo.Cerca:
			spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/nube intermedia");
			break;

		case Tipo.Lejos:
			spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/nube fondo");
			break;
		}
	}


	void Awake () {
	}

	
	void Start()
	{
		SetAssets();

		// Starts invisible. estado defaults to Esperando, the enum's first value.
		alpha = 0;
		Color color = spriteRenderer.color;
		color.a = alpha;
		spriteRenderer.color = color;

		SetTiempoApagada();
	}


	// Update is called once per frame
	void Update () {

		switch(estado)
		{
		case Estado.Esperando:
			if(tiempo > tiempoApagada)
			{
				estado = Estado.Activada;
			}
		break;

		case Estado.Activada:
			// Fades in at 10 alpha per second, about 0.1 s. Snapping to 1 when the remaining gap
			// is within one step avoids overshooting.
			if(1-alpha <= Time.deltaTime*10)
			{
				alpha = 1;
				estado = Estado.Desactivar;
				// Equal to the current time, so the fade-out starts on the next frame.
				tiempoDesactivar = tiempo;
			}
			else
				alpha += Time.deltaTime*10;
			
			Color color = spriteRenderer.color;
			color.a = alpha;
			spriteRenderer.color = color;
		break;

		case Estado.Desactivar:
			if(tiempo > tiempoDesactivar)
			{
				// Fades out at 2.5 per second, about 0.4 s from full.
				if(alpha <= Time.deltaTime*2.5F)
				{
					alpha = 0;
					estado = Estado.Esperando;
					tiempoDesactivar = tiempo + 0.5F;
					SetTiempoApagada();
				}
				else
					alpha -= Time.deltaTime*2.5F;
				
				Color color2 = spriteRenderer.color;
				color2.a = alpha;
				spriteRenderer.color = color2;
			}

		break;

		}


		tiempo += Time.deltaTime;


		if(!Application.isPlaying)
		{
			SetAssets();
			alpha = 1;
			Color color = spriteRenderer.color;
			color.a = alpha;
			spriteRenderer.color = color;
		}
	}

	void SetTiempoApagada()
	{
		// The next wait is 1 to 3 seconds from now. For example, tiempo 10 and a roll of 0.5 give
		// 11.5.
		tiempoApagada = tiempo + UnityEngine.Random.Range(0.0F, 2F) + 1;
	}
}
