/*
 * Facebook share button: a tap logs a social event and posts the current score through the game's
 * Facebook wrapper. After a tap it ignores input for about two seconds, or until the app resumes
 * from pause. Its collider is disabled while the exit message is shown.
 */
using UnityEngine;

public class FacebookBoton : Boton 
{
	bool tocadoAux;
	float timeOut;
	
	protected override void Update ()
	{
		
		if(!tocadoAux)
		{
			base.Update ();
		
			if(HMotor.Instance.mensajeExit.activeSelf)
				gameObject.collider2D.enabled = false;
			else
				gameObject.collider2D.enabled = true;
		}
			
		// The timeout is measured in scaled time, so it stalls while Time.timeScale is 0.
		if(timeOut > 2)
		{
			tocadoAux = false;
			timeOut = 0;
		}
		
		if(tocadoAux)
			timeOut += Time.deltaTime;
		

	}
	
	protected override void Tocado ()
	{
		tocadoAux = true;
		Debug.Log("FB");
	    if(!HMotor.Instance.mensajeExit.activeSelf) 
		{
			GameController.Instance.googleAnalytics.LogSocial( "facebook", "post", "");
			GameController.Instance.facebook.PostScore(Score.Instance.puntaje);
			timeOut = 0;
		}
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused) {
		} else {
			tocadoAux =false;	
		}
	}
}
