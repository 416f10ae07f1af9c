/*
 * Shows a trail sprite whose color matches the linked Gema's tipo, checked every frame. The four
 * sprites are static and reloaded on each Awake, and in the editor they are reloaded every frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Estela : MonoBehaviour {

	private SpriteRenderer spriteRenderer;

	private static Sprite roja;
	private static Sprite amarilla;
	private static Sprite verde;
	private static Sprite morada;

	public Gema gema;

	// Use this for initialization
	void SetAssets () {

		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		roja = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Estela/estelaroja");
		amarilla = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Estela/estelaamarillo");
		verde = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Estela/estelaverde");
		morada = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Estela/estelamorado");

		spriteRenderer.sprite = roja;
	}

	void Awake()
	{
		SetAssets();
	}


	void Update () {

		if(!Application.isPlaying)
		{
			SetAssets();
		}

		// A value outside the four cases leaves the previous sprite in place; the initial sprite
		// is red.
		switch(gema.tipo)
		{
		case GamePlay.GamePlayColor.Rojo:
			spriteRenderer.sprite = roja;
			break;

		case GamePlay.GamePlayColor.Amarillo:
			spriteRenderer.sprite = amarilla;
			break;

		case GamePlay.GamePlayColor.Verde:
			spriteRenderer.sprite = verde;
			break;

		case GamePlay.GamePlayColor.Violeta:
			spriteRenderer.sprite = morada;
			break;
		}

	}
}
