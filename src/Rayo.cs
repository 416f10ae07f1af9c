/*
 * Plays a lightning bolt animation on request and lights the ground flash partway through. Setting
 * estado to 1 starts the bolt. When the animation ends, it sets estado back to 0, which
 * CieloIluminado waits for. Estado 0 hides the sprite and resets the timer, so the next bolt
 * starts from the first frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Rayo : MonoBehaviour {


	public float animFrameDuration;
	private SpriteRenderer spriteRenderer;
	
	
	private float tiempo;

	public int estado;

	public SueloRayo suelo;
	
	/// <summary>
	/// Static, so shared by every Rayo. Each SetAssets call replaces its frames and frame duration
	/// for all of them.
	/// </summary>
	private static HAnimation anim = new HAnimation();
	
	// Use this for initialization
	void SetAssets () {
		
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		
		anim.SetKeyFrames(new Sprite[]{

			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo001"),
			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo002"),
			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo003"),
			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo004"),
			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo005"),
			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo006"),
			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo007"),
			GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo008")
			
		});

		anim.SetFrameDuration(animFrameDuration);

		spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Niveles/Desierto/Rayo/rayo005");
		
	}
	
	void Awake()
	{
		SetAssets();
	}
	
	
	void Start()
	{
	}
	
	
	void Update () {


		switch(estado)
		{

		case 0:
			tiempo = 0;
			spriteRenderer.sprite = null;
			break;

		case 1:
			// Set on every frame while the fourth key frame is showing.
			if(anim.getKeyFrameIndex(tiempo) == 3)
			{
				suelo.estado = SueloRayo.Estado.Prendiendo;
			}
			if(anim.isAnimationFinished(tiempo))
			{
				// The final frame is still drawn below; the sprite is cleared on the next frame.
				estado = 0;
			}

			spriteRenderer.sprite = anim.getKeyFrame(tiempo, false);
			tiempo += Time.deltaTime;
		break;
		}
		
		
		if(!Application.isPlaying)
		{
			SetAssets();
		}
		
	}
	
	
	
}
