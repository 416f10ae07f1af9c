/*
 * Button that tweets the current score with a hashtag and logs the share, ignoring touches while
 * the exit message is open.
 */
using UnityEngine;

public class TwitterBoton : Boton {

	private bool tocado;
	private int frame;
	
	protected override void Update () {
		base.Update();

		if(HMotor.Instance.mensajeExit.activeSelf){
			gameObject.collider2D.enabled = false;
		}else{
			gameObject.collider2D.enabled = true;
		}
		
		// Portrait orientation is forced on every frame.
		Screen.orientation = ScreenOrientation.Portrait;
	}
	
	protected override void Tocado () {
		if(!HMotor.Instance.mensajeExit.activeSelf){
			HTwitter.ShareToTwitterWeb(GameController.Instance.lang.TextoPuntaje(Score.Instance.puntaje) + " #Golosus");
			GameController.Instance.googleAnalytics.LogSocial("twitter","tweet", string.Empty);
		}
	}

}
