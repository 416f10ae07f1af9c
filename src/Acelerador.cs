/*
 * Animates a falling object that plays a looping idle sequence, then a one-shot break sequence,
 * then disappears, on top of the state machine of its ObjetoCaer base. The base class makes the
 * per-state calls, and this code overrides each one to pick the sprite. From the normal state it
 * switches to Romper as soon as the player's special state is anything but Normal. OnEnable must
 * reset the two timers and the chosen break animation, because UpdateRomper relies on
 * tiempoAnimMuerte starting at 0.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Acelerador : ObjetoCaer {


	/// <summary>
	/// Break animation used by UpdateRomper and UpdateDesaparecer. OnEnable points it at the ground
	/// version, and UpdateNormal may swap in the aerial one.
	/// </summary>
	private HAnimation animationDesaparecer;
	/// <summary>
	/// Static, so shared by every instance. Each SetAssets call rebuilds these three with that
	/// instance's frame settings, and the last call applies to all of them.
	/// </summary>
	private static HAnimation animationNormal;
	private static HAnimation animationMorir;
	private static HAnimation animationMorirAire;

	/// <summary>
	/// Elapsed seconds in the looping idle sequence and in the break sequence. The second being 0
	/// marks the first break frame.
	/// </summary>
	private float tiempoAnimNormal;
	private float tiempoAnimMuerte;


	public float framesAnimNormal;
	public float framesAnimMorir;

	private float factor;
	

	protected override void SetAssets () {
		
		base.SetAssets();
		
		animationNormal = new HAnimation(framesAnimNormal, new Sprite[] {
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bicho_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bicho_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bicho_3")
		});

		animationMorir = new HAnimation(framesAnimMorir, new Sprite[] {
			
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bichom_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bichom_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_4"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_5"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_6")
		});

		animationMorirAire = new HAnimation(framesAnimMorir, new Sprite[] {
			
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bichom_1"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bichom_2"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_3"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_4"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Inversor/bichom_5")

		});
		
		spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Acelerador/bicho_1");
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		transform.rotation = Quaternion.Euler(0, 0 ,0);

		tiempoAnimNormal = 0;
		tiempoAnimMuerte = 0;

		// The ground break is the default, and only the special-state branch in UpdateNormal picks
		// the aerial one.
		animationDesaparecer = animationMorir;

		factor = 1;
		romperAire = false;
	}


	protected override void UpdateNormal()
	{
		base.UpdateNormal();

		spriteRenderer.sprite = animationNormal.getKeyFrame(tiempoAnimNormal, true);
		// Advanced after drawing, so the first frame shows the start of the sequence.
		tiempoAnimNormal += Time.smoothDeltaTime; 

		if(GamePlay.Instance.personaje.estadoEspecial != Personaje.EstadoEspecial.Normal)
		{
			animationDesaparecer = animationMorirAire;
			factor = 2;

			estado = Estado.Romper;

			// Aerial breaks use half of the base class's disappear duration.
			tiempoDesaparecer *= 0.5F;

			// Keeps the base normal movement running through Romper and Desaparecer.
			romperAire = true;

		}
	}


	protected override void UpdateRomper()
	{
		spriteRenderer.sortingOrder = -1;
		Quaternion quat = transform.rotation;
		quat.z = 0;
		transform.rotation = quat;

		// True only on the first Romper frame, since the timer grows after each draw, so the 0.18
		// lift is applied once.
		if(tiempoAnimMuerte ==0)
		{
			Vector2 pos = rigidbody2D.transform.position;
			pos.y += 0.18F;
			rigidbody2D.transform.position = pos;	
		}

		// The state moves on here, but the sprite below is still drawn this frame. With looping
		// off, the last key frame holds.
		if(animationDesaparecer.isAnimationFinished(tiempoAnimMuerte))
		{
			estado = Estado.Desaparecer;
		}

		if(romperAire)
		{
			base.UpdateNormal();
		}

		spriteRenderer.sprite = animationDesaparecer.getKeyFrame(tiempoAnimMuerte, false);
		tiempoAnimMuerte += Time.deltaTime;
	}


	protected override void UpdateDesaparecer()
	{
		base.UpdateDesaparecer();

		if(romperAire)
		{
			base.UpdateNormal();
		}

		spriteRenderer.sprite = animationDesaparecer.getKeyFrame(tiempoAnimMuerte, false);
		tiempoAnimMuerte += Time.deltaTime;
	}


}
