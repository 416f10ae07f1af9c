/*
 * Plays the start-up logo: fades the camera background to light grey and the logo in over 0.5 s,
 * holds it while a sound plays, fades the logo out and then switches the game controller to
 * gameplay. In the editor it only reloads the logo sprite each frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LogoScreen : MonoBehaviour 
{
	int estado;
	float tiempo;
	float alpha;
	public float duracion;
	Sprite spriteLogo;
	SpriteRenderer render;
	public AudioSource audioWelvarex;
	bool play;

	void LoadAssets()
	{
		render = gameObject.GetComponent<SpriteRenderer> ();
		spriteLogo = GameController.Instance.assets.atlasLoading.GetSprite("Loading/logo_welvarex");
		render.sprite = spriteLogo;
	}

	void Start () 
	{
		estado = 0;
		alpha = 1;

		LoadAssets ();


		if (GameController.Instance.tipoDispositivo == GameController.GameControllerDeviceType.Phone)
		{
			Vector3 escala = transform.localScale;

			escala.x = 1.75f;
			escala.y = 1.75f;
			escala.z = 1.75f;
			
			transform.localScale = escala;
		}
		else
		{
			Vector3 escala = transform.localScale;
			
			escala.x = 1.5f;
			escala.y = 1.5f;
			escala.z = 1.5f;
			
			transform.localScale = escala;
		}
	}

	// Update is called once per frame
	void Update () 
	{ 
		if (Application.isPlaying)
		{

			switch (estado) 
			{
				case 0:
	
					float duracionFade = 0.5f;
					Color colorCamara = GameController.Instance.hCamera.camera.backgroundColor;
					
					// Channels rise by 0.823 / 0.5 = 1.646 per second and are snapped to 0.823
					// once the logo is opaque.
					colorCamara.r += Time.deltaTime * 0.823f / duracionFade;
					colorCamara.g += Time.deltaTime * 0.823f / duracionFade;
					colorCamara.b += Time.deltaTime * 0.823f / duracionFade;
					
					GameController.Instance.hCamera.camera.backgroundColor = colorCamara;
					
					Color colorLogo = render.color;
					colorLogo.a += Time.deltaTime * 1 / duracionFade;
					render.color = colorLogo;
					
					if(colorLogo.a >= 1)
					{
						colorCamara = GameController.Instance.hCamera.camera.backgroundColor;
						
						colorCamara.r = 0.823f;
						colorCamara.g = 0.823f;
						colorCamara.b = 0.823f;
						
						GameController.Instance.hCamera.camera.backgroundColor = colorCamara;
						
						colorLogo = render.color;
						colorLogo.a = 1;
						render.color = colorLogo;
						
						estado = 1;
					}
				break;
				case 1:
				
					// tiempo counts from the first frame, fade-in included, so with duracion 3 the
					// sound starts at 1.5 s and the fade-out at 3 s of total time.
					if(tiempo > duracion * 0.5f)
					{
						if(!play)
						{
							audioWelvarex.Play();
						}
						play = true;
					}
					if(tiempo > duracion)
					{
						estado = 2;
					}
					
					break;
				case 2:
					alpha -= Time.deltaTime * 2;
					
					Color colorLogo2 = render.color;
					colorLogo2.a = alpha;
					render.color = colorLogo2;
					
					// Ends when alpha is within one frame's step of zero; estado 3 has no case, so
					// SetEstado is called only once.
					if(alpha <= Time.deltaTime)
					{
						GameController.Instance.SetEstado(GameController.GameControllerEstado.GamePlay);
						estado = 3;
					}
					break;
			}
			tiempo += Time.deltaTime;
		} 
		else 
		{
			LoadAssets();
		}
	}
}
