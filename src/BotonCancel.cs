/*
 * Shows the cancel sprite from the game atlas, and when tapped hides its parent object and
 * everything under it.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class BotonCancel : Boton {
	
	SpriteRenderer spriteRender;

	void Awake()
	{
		spriteRender = gameObject.GetComponent<SpriteRenderer>();
		spriteRender.sprite = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/Mensaje/x");
	}

	protected override void Tocado ()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
