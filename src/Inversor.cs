/*
 * Falling creature with a looping idle animation that dies in mid-air once the player leaves the
 * normal special state. animationDesaparecer selects between the two shared death animations: the
 * six-frame one by default and the five-frame one for a mid-air death. Breaking runs UpdateRomper
 * until that animation ends, then the inherited fade in UpdateDesaparecer, and the death frames
 * advance in both.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Inversor : ObjetoCaer
{
	private HAnimation animationDesaparecer;

	/// <summary>
	/// Static, so shared by all instances; each SetAssets call rebuilds them with that instance's
	/// frame durations.
	/// </summary>
	private static HAnimation animationNormal;
	private static HAnimation animationMorir;
	private static HAnimation animationMorirAire;
	private float tiempoAnimNormal;
	private float tiempoAnimMuerte;
	public float framesAnimNormal;
	public float framesAnimMorir;

	private float factor;

	protected override void SetAssets()
	{
		base.SetAssets ();

		animationNormal = new HAnimation(framesAnimNormal,
			GameController.Instance.assets.atlasGame.GetSprite ("Gameplay/Objetos/Inversor/bicho_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bicho_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bicho_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bicho_4"));
		animationMorir = new HAnimation (framesAnimMorir,
			GameController.Instance.assets.atlasGame.GetSprite ("Gameplay/Objetos/Inversor/bichom_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_4"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_5"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_6"));
		animationMorirAire = new HAnimation (framesAnimMorir,
			GameController.Instance.assets.atlasGame.GetSprite ("Gameplay/Objetos/Inversor/bichom_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_4"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_5"));

		spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bicho_1");
	}

	protected override void OnEnable()
	{
		base.OnEnable ();

		transform.rotation = Quaternion.Euler ( 0, 0, 0);

		tiempoAnimNormal = 0f;
		tiempoAnimMuerte = 0f;
		// Reset on each enable because a mid-air death switches it to the five-frame animation.
		animationDesaparecer = animationMorir;

		factor=1f;

		romperAire = false;
	}

	protected override void UpdateNormal()
	{
		base.UpdateNormal ();

		spriteRenderer.sprite = animationNormal.getKeyFrame ( tiempoAnimNormal, true );
		// Each instance keeps its own idle clock, counted from when it was enabled.
		tiempoAnimNormal += Time.smoothDeltaTime;

		//Animacion misil
		if ( GamePlay.Instance.personaje.estadoEspecial != Personaje.EstadoEspecial.Normal )
		{
			animationDesaparecer = animationMorirAire;
			factor = 2f;
			// Halves the fade, for example from 1 s to 0.5 s. This override runs only while estado
			// is Normal, so the halving happens once per activation, and base.OnEnable restores
			// the inspector value.
			tiempoDesaparecer /= 2f;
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

		// First break frame only: raises the sprite 0.18 units.
		if ( tiempoAnimMuerte == 0f )
		{
			Vector2 p = this.rigidbody2D.transform.position;
			p.y += 0.18f;
			this.rigidbody2D.transform.position = p;
		}

		// No lead time is added here, so the switch to the fade happens only once the clock passes
		// the animation's end.
		if ( animationDesaparecer.isAnimationFinished ( tiempoAnimMuerte ) )
			estado = Estado.Desaparecer;
		
		if ( romperAire )
		{
			base.UpdateNormal();
		}

		spriteRenderer.sprite = animationDesaparecer.getKeyFrame ( tiempoAnimMuerte, false );
		tiempoAnimMuerte += Time.deltaTime;
	}

	protected override void UpdateDesaparecer ()
	{
		base.UpdateDesaparecer ();

		if ( romperAire )
		{
			base.UpdateNormal();
		}

		spriteRenderer.sprite = animationDesaparecer.getKeyFrame ( tiempoAnimMuerte, false );
		tiempoAnimMuerte += Time.deltaTime;
	}
}
