/*
 * Falling opal with a looping six-frame idle animation and a three-frame break animation, both
 * static and shared by every opal. It breaks in mid-air when the player leaves the normal special
 * state and plays the break from its own clock. It then fades through the inherited
 * UpdateDesaparecer, while romperAire keeps it falling until the ground collider clears the flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Opal : ObjetoCaer
{
	private static HAnimation animationNormal;
	public float framesAnimationNormal;

	private static HAnimation animationRomper;
	public float framesAnimationRomper;
	private float tiempoAnimRomper;

	protected override void SetAssets()
	{
        tiempoAnimRomper = 0f;
		base.SetAssets ();

		animationNormal = new HAnimation (framesAnimationNormal,
			GameController.Instance.assets.atlasGame.GetSprite ("Gameplay/Objetos/Opal/opal001"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opal002"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opal003"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opal004"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opal005"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opal006"));

        animationNormal.SetFrameDuration(framesAnimationNormal);

        // Built with the idle frame duration, then given framesAnimationRomper by the following
        // call.
        animationRomper = new HAnimation(framesAnimationNormal,
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opalroto001"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opalroto002"),
			GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opalroto003"));
        animationRomper.SetFrameDuration(framesAnimationRomper);

        spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Objetos/Opal/opal001");
	}
	
	protected override void OnEnable()
	{
		base.OnEnable ();
		transform.rotation = Quaternion.Euler ( 0, 0, UnityEngine.Random.Range ( 0, 360));

		// Overrides the sortingOrder 1 set by the base, until breaking drops it to -1.
		spriteRenderer.sortingOrder = 2;

		// Reset so that the next break starts from the first frame and repeats the upward lift.
		tiempoAnimRomper = 0f;

		romperAire = false;
	}
	
	protected override void UpdateNormal()
	{
		base.UpdateNormal ();

		// Driven by Time.time, so all opals show the same idle frame at the same moment.
		spriteRenderer.sprite = animationNormal.getKeyFrame ( Time.time, true );
		
		//Animacion misil
		if ( GamePlay.Instance.personaje.estadoEspecial != Personaje.EstadoEspecial.Normal )
		{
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
		
		// First break frame only: lifts the opal 0.22 units.
		if ( tiempoAnimRomper == 0f )
		{
			Vector2 p = this.rigidbody2D.transform.position;
			p.y += 0.22f;
			this.rigidbody2D.transform.position = p;
		}
		
		// Testing 0.1 s ahead hands over to the fade just before the break's end time.
		if ( animationRomper.isAnimationFinished ( tiempoAnimRomper + 0.1f ) )
			estado = Estado.Desaparecer;
		
		spriteRenderer.sprite = animationRomper.getKeyFrame ( tiempoAnimRomper, false );
		tiempoAnimRomper += Time.deltaTime;

        //ROMPER EN EL AIRE
        if (romperAire)
        {
            base.UpdateNormal();
        }
	}

    protected override void UpdateDesaparecer()
    {
        base.UpdateDesaparecer();

        spriteRenderer.sprite = animationRomper.getKeyFrame(tiempoAnimRomper, false);
        tiempoAnimRomper += Time.deltaTime;

        if (romperAire)
        {
            base.UpdateNormal();
        }

    }
}
