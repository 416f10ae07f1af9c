/*
 * Button that restarts the game through HMotor when touched, logging an analytics event first,
 * unless the exit message is showing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Reload : Boton {

	public SpriteRenderer spriteRenderer;
	public Sprite spritePlay;
	public GoogleAnalyticsV3 googleAnalytics;

	// Use this for initialization
	void Start () {
		SetAssets();
	}

	//Assigns Assets 
	private void SetAssets(){
		spritePlay = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/reload");  		
		spriteRenderer.sprite = spritePlay;
	}
	
	// Update is called once per frame
	protected override void Update () {
		// Outside play mode the sprite is reassigned every frame so the button keeps showing its
		// atlas image in the editor.
		if(!Application.isPlaying){
			SetAssets();
		}		
		base.Update();
	}

	protected override void Tocado(){
		if(!HMotor.Instance.mensajeExit.activeSelf){
			googleAnalytics.LogEvent("Sessiones","Reload","Touch",1);
			HMotor.Instance.Reload();
		}
	}

}
