/*
 * Switches the game music between a main theme and short themes for special events. CambiarEstado
 * starts the chosen theme and mutes the main one. Update is called each frame while not paused. It
 * returns to the main theme once an event theme passes its time limit, and raises the main theme's
 * volume back to 1 over about a second. In the Inactivo state, Update instead fades the active
 * theme out quickly and stops it.
 */
using UnityEngine;

[System.Serializable]
public class ControladorMusica {

	public enum Estado {Normal, Inversor, Acelerador, Opal, Inactivo};
	private Estado estado;

	public AudioSource themeActivo;
	public AudioSource themePrincipal;
	public AudioSource themeInversor;
	public AudioSource themeAcelerador;
	public AudioSource themeOpal;

	private float tiempoMaximo;

	public ControladorMusica()
	{



	}

	public void Update()
	{
		
		if(HMotor.Instance.paused) return;

		if(estado != Estado.Inactivo)
		{

			if(themeActivo == null) CambiarEstado(Estado.Normal);

			else if(themeActivo.time > tiempoMaximo && themeActivo != themePrincipal) CambiarEstado(Estado.Normal);
	
			
			if(themeActivo == themePrincipal)
			{
				if(themeActivo.volume <= 1)
				{
					themeActivo.volume += Time.deltaTime;
					if(1-themeActivo.volume <= Time.deltaTime) themeActivo.volume = 1;
				}
			}
		}


		else 
		{
			// Fades at 25 per second, about 0.04 s from full volume.
			if(themeActivo.volume < Time.deltaTime * 25)
			{
				themeActivo.volume = 0;
				themeActivo.Stop();
			}
			else
				themeActivo.volume -= Time.deltaTime * 25;
		}

	}
		

	public void CambiarEstado(Estado _estado )
	{

		estado = _estado;

		if(estado != Estado.Normal) themePrincipal.volume = 0;
		switch(estado)
		{


		case Estado.Normal:

			themeActivo = themePrincipal;
			if(!themePrincipal.isPlaying)
				themePrincipal.Play();
			break;

		case Estado.Inversor:
			themeActivo = themeInversor;
			themeInversor.Play();
			// Seconds of playback after which Update goes back to the main theme.
			tiempoMaximo = 5;
			break;
			
		case Estado.Acelerador:
			themeActivo = themeAcelerador;
			themeAcelerador.Play();
			tiempoMaximo = 5.5F;
			break;

		case Estado.Opal:
			themeActivo = themeOpal;
			themeOpal.Play();
			tiempoMaximo = 5;
			break;
		}

	}
}
