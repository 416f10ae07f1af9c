/*
 * Drives a storm cloud's glow and decides when a lightning bolt fires. Each cycle waits 1 to 3 s.
 * It then either shows one or two quick flashes, or fires the bolt by setting the linked Rayo's
 * estado to 1 and staying dim until Rayo sets it back to 0. Each flash or bolt moves the cloud to
 * a random spot just right of and above the position captured in Awake.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CieloIluminado : MonoBehaviour {

	private SpriteRenderer spriteRenderer;
	private float alpha;

	public enum Estado {Oculto, Luz, Ocultando, Rayo, Esperando};
	private Estado estado;


	private float tiempoRayo;
	private float tiempo;

	private int contadorLuz;
	private float tiempoLuz;
	private bool lanzarRayo;

	/// <summary>
	/// Resting position from Awake. Jitters are always offsets from it, so they don't accumulate.
	/// </summary>
	private Vector3 posicion;

	public Rayo rayo;


	// Use this for initialization
	void SetAssets () {

		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/nube");
	}
	
	void Awake()
	{
		SetAssets();


		posicion = new Vector3();
		posicion.Set(transform.position.x, transform.position.y, transform.position.z);
	}
		

	void Start()
	{
		alpha = 0;
		Color color = spriteRenderer.color;
		color.a = alpha;
		spriteRenderer.color = color;

		estado = Estado.Oculto;

		SetTiempoRayo();
	}


	void Update () {

		switch(estado)
		{
			case Estado.Oculto:
				if(tiempo > tiempoRayo)
				{
				
					// Range(0,10) yields 0 to 9, so a roll of 8 or 9 gives a 20% bolt chance.
					// lanzarRayo forces a bolt after a run of flashes.
					if(UnityEngine.Random.Range(0, 10) > 7 ||lanzarRayo)
					{
						estado = Estado.Rayo;
						rayo.estado = 1;
						lanzarRayo = false;
					}
					else
					{
						estado = Estado.Luz;
					}

					Vector3 pos = transform.position;
					pos.x = posicion.x + UnityEngine.Random.Range(0F, 0.1F);
					pos.y = posicion.y + UnityEngine.Random.Range(0F, 0.05F); 
					transform.position = pos;


				}
			break;

			case Estado.Rayo:

				if(1-alpha <= Time.deltaTime*10)
				{
					alpha = 1;
					estado = Estado.Esperando;
				}
				else
					alpha += Time.deltaTime*10;
				
				Color color = spriteRenderer.color;
				color.a = alpha;
				spriteRenderer.color = color;

			break;

			case Estado.Esperando:
				
				// Fades out at 2 per second, then holds at 0 until the bolt animation has
				// finished.
				if(alpha <= Time.deltaTime*2)
				{
					alpha = 0;

					if(rayo.estado == 0)
					{
						SetTiempoRayo();
						estado = Estado.Oculto;
					}
				}
				else
					alpha -= Time.deltaTime*2;
				
				Color color2 = spriteRenderer.color;
				color2.a = alpha;
				spriteRenderer.color = color2;
				
			break;

			case Estado.Luz:
				if(1-alpha <= Time.deltaTime*10)
				{
					alpha = 1;
					estado = Estado.Ocultando;
					contadorLuz++;
					// The next flash may come no sooner than 0.8 s after this peak.
					tiempoLuz = tiempo + 0.8F;
				}
				else
					alpha += Time.deltaTime*10;
				
				Color color3 = spriteRenderer.color;
				color3.a = alpha;
				spriteRenderer.color = color3;


			break;

			case Estado.Ocultando:
				if(alpha <= Time.deltaTime*2.5F)
				{
					alpha = 0;

					if(tiempo > tiempoLuz)
					{
						// Range(1,3) yields 1 or 2. After the first flash the count is 1, so a
						// second flash happens half the time. After the second flash the count is
						// 2, and the run always ends.
						if(contadorLuz < UnityEngine.Random.Range(1, 3))
						{
							estado = Estado.Luz;

							Vector3 pos2 = transform.position;
							pos2.x = posicion.x + UnityEngine.Random.Range(0F, 0.1F);
							pos2.y = posicion.y + UnityEngine.Random.Range(0F, 0.05F); 
							transform.position = pos2;
						}
						else
						{
							contadorLuz =0;
							estado = Estado.Oculto;
							SetTiempoRayo();
							// Makes the next cycle fire a bolt.
							lanzarRayo = true;
						}
					}
				}
				else
					alpha -= Time.deltaTime*2.5F;
				
				Color color4 = spriteRenderer.color;
				color4.a = alpha;
				spriteRenderer.color = color4;
		
			break;
		}


		if(!Application.isPlaying)
		{
			SetAssets();
		}


		tiempo += Time.deltaTime;

	}

	void SetTiempoRayo()
	{
		tiempoRayo = tiempo + UnityEngine.Random.Range(0.0F, 2F) + 1;
	}
}
