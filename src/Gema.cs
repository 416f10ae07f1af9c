/*
 * Falling gem whose colour, chosen by tipo when it is enabled, picks one of four shared sprites
 * and break animations. SetAssets loads these into static fields shared by every gem, so each call
 * replaces them for all instances, and the framesAnimRomper from the latest call applies. In
 * flight the gem breaks mid-air when the gem controller's accelerator is on, unless
 * protegerAcelerador is set. The break plays its animation and then hands over to the inherited
 * fade, while romperAire keeps the gem falling until contact with the ground clears it.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class Gema : ObjetoCaer
{
	public GamePlay.GamePlayColor tipo;

	protected static Sprite spriteRoja;
	protected static Sprite spriteAmarilla;
	protected static Sprite spriteVerde;
	protected static Sprite spriteVioleta;

	protected HAnimation animationRomper;
	protected float tiempoAnimRomper;

	protected static HAnimation animationRomperAmarillo;
	protected static HAnimation animationRomperRojo;
	protected static HAnimation animationRomperVerde;
	protected static HAnimation animationRomperMorado;
	public float framesAnimRomper;

	public bool protegerAcelerador;

	public bool tutorial;

	protected override void SetAssets()
	{
		base.SetAssets ();
		spriteRoja = GameController.Instance.assets.atlasGame.GetSprite ("Gameplay/Objetos/rojo");
		spriteAmarilla = GameController.Instance.assets.atlasGame.GetSprite ("Gameplay/Objetos/amarilla");
		spriteVerde = GameController.Instance.assets.atlasGame.GetSprite ( "Gameplay/Objetos/verde" );
		spriteVioleta = GameController.Instance.assets.atlasGame.GetSprite ( "Gameplay/Objetos/morado" );

		animationRomperAmarillo = new HAnimation(framesAnimRomper,
			GameController.Instance.assets.atlasGame.GetSprite ("Gameplay/Objetos/amarilloroto_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/amarilloroto_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/amarilloroto_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/amarilloroto_4"));
		animationRomperRojo = new HAnimation(framesAnimRomper,
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rojoroto_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rojoroto_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rojoroto_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rojoroto_4"));
		animationRomperVerde = new HAnimation(framesAnimRomper,
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rotoverde_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rotoverde_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rotoverde_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/rotoverde_4"));
		animationRomperMorado = new HAnimation(framesAnimRomper,
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/moradoroto_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/moradoroto_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/moradoroto_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/moradoroto_4"));

		// Default sprite until OnEnable picks the one for tipo.
		spriteRenderer.sprite = spriteRoja;
	}

	protected override void OnEnable()
	{
		// tipo must be set before the object is enabled; a value outside the four cases keeps the
		// previous sprite and break animation.
		switch ( tipo )
		{
		case GamePlay.GamePlayColor.Rojo:
			spriteRenderer.sprite = spriteRoja;
			animationRomper = animationRomperRojo;
			break;
		case GamePlay.GamePlayColor.Amarillo:
			spriteRenderer.sprite = spriteAmarilla;
			animationRomper = animationRomperAmarillo;
			break;
		case GamePlay.GamePlayColor.Verde:
			spriteRenderer.sprite = spriteVerde;
			animationRomper = animationRomperVerde;
			break;
		case GamePlay.GamePlayColor.Violeta:
			spriteRenderer.sprite = spriteVioleta;
			animationRomper = animationRomperMorado;
			break;
		}

		// Restarting the clock at exactly zero also re-arms the one-time upward shift in
		// UpdateRomper.
		tiempoAnimRomper = 0f;

		base.OnEnable ();
		// Runs after the base reset, which sets sortingOrder 1; the next lines raise it to 2 so
		// gems draw above that default.
		transform.rotation = Quaternion.Euler (0, 0, UnityEngine.Random.Range (0, 360));

		spriteRenderer.sortingOrder = 2;

		romperAire = false;

		tutorial = false;
	}

	protected override void UpdateComida()
	{
		base.UpdateComida();
	}

	protected override void UpdateNormal()
	{
		base.UpdateNormal ();

		if ( GamePlay.Instance.controladorGemas.aceleradorActivado && !protegerAcelerador )
		{
			// romperAire keeps the base fall running while the break plays, so the broken gem
			// continues downward.
			estado = Estado.Romper;
			romperAire = true;
		}
	}

	protected override void UpdateRomper()
	{
		spriteRenderer.sortingOrder = -1;
		Quaternion q = transform.rotation;
		q.z = 0;
		transform.rotation = q;

		// Only on the first break frame, while the clock is still exactly 0, the gem is raised
		// 0.22 units.
		if ( tiempoAnimRomper == 0f )
		{
			Vector2 p = this.rigidbody2D.transform.position;
			p.y += 0.22f;
			this.rigidbody2D.transform.position = p;
		}

		// Testing 0.1 s ahead moves to Desaparecer slightly before the last frame's time runs out;
		// the fade state keeps advancing the same clock.
		if ( animationRomper.isAnimationFinished ( tiempoAnimRomper + 0.1f ) )
			estado = Estado.Desaparecer;

		spriteRenderer.sprite = animationRomper.getKeyFrame ( tiempoAnimRomper, false );
		tiempoAnimRomper += Time.deltaTime;

		if ( romperAire )
		{
			base.UpdateNormal();
		}
	}

	protected override void UpdateDesaparecer ()
	{
		// The base fade lowers alpha and deactivates the object at zero; this override keeps the
		// break frames advancing during that fade.
		base.UpdateDesaparecer ();

		spriteRenderer.sprite = animationRomper.getKeyFrame ( tiempoAnimRomper, false );
		tiempoAnimRomper += Time.deltaTime;

		if ( romperAire )
		{
			base.UpdateNormal();
		}
	}
}
