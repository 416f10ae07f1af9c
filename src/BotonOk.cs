/*
 * Shows the tick sprite from the game atlas in Awake and quits the application when tapped.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class BotonOk : Boton {
	SpriteRenderer spriteRender;

	void Awake()
	{
		spriteRender = gameObject.GetComponent<SpriteRenderer>();
		spriteRender.sprite = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/Mensaje/ticket");
	}
	
	protected override void Tocado ()
	{
		Application.Quit();
	}
}
