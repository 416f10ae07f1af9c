/*
 * Loops a four-frame sprite animation held in one static HAnimation shared by all instances. Each
 * Awake resets the frames and frame duration for every instance, and Time.time keeps them in step.
 * In edit mode the assets are reloaded each frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Particulas : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;
	
	private static HAnimation anim = new HAnimation ();
	public float animFrameDuration;
	
	private void SetAssets()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		
		anim.SetKeyFrames(
			GameController.Instance.assets.atlasGame.GetSprite ( "Gameplay/Objetos/Estela/particulas001" ),
			GameController.Instance.assets.atlasGame.GetSprite ( "Gameplay/Objetos/Estela/particulas002" ),
			GameController.Instance.assets.atlasGame.GetSprite ( "Gameplay/Objetos/Estela/particulas003" ),
			GameController.Instance.assets.atlasGame.GetSprite ( "Gameplay/Objetos/Estela/particulas004" ));
		anim.SetFrameDuration(animFrameDuration);
	}
	
	private void Awake()
	{
		SetAssets();
	}
	
	private void Update()
	{
		if ( Application.isPlaying == false)
		{
			SetAssets();
		}
		spriteRenderer.sprite = anim.getKeyFrame ( Time.time, true );			
	}
}
