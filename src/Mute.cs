/*
 * Mute toggle that flips GameController.Instance.mute, sets AudioListener.volume to 0 or 1, and
 * swaps between the audio-on and audio-off sprites. Awake and Start both reload the sprites and
 * reapply the stored mute state, so the icon and the global volume match the flag when the button
 * appears. Awake also places it 9% of screen width above the bottom edge. Taps are ignored while
 * the exit message is shown.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class Mute : Boton 
{	
	public SpriteRenderer spriteRenderer;
	Sprite spriteOn;
	Sprite spriteOff;
	
	private void SetAssets()
	{
		spriteOn = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/audioon");
		spriteOff = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/audioof");
		// This always resets to the on sprite; callers then pick the sprite from the mute flag.
		spriteRenderer.sprite = spriteOn;
	}

	// Use this for initialization
	void Awake () 
	{
		SetAssets();
		Vector3 c = Camera.main.ScreenToWorldPoint(new Vector3(0,
        	                                               Screen.width*(0.09f),
        	                                               Camera.main.nearClipPlane));
        	
        Vector3 b = transform.position;
        b.y = c.y;
        transform.position = b;
        
        if(GameController.Instance.mute)
        {
        	spriteRenderer.sprite = spriteOff;
        	// AudioListener.volume is global, so this silences every audio source in the scene.
        	AudioListener.volume = 0;
        }
		else
        	spriteRenderer.sprite = spriteOn;
        	
	}
	
	void Start()
	{
		SetAssets();
		if(GameController.Instance.mute)
        {
        	spriteRenderer.sprite = spriteOff;
        	AudioListener.volume = 0;
        }
		else
        	spriteRenderer.sprite = spriteOn;
	}
	
	protected override void Update()
	{
		if(!Application.isPlaying)
		{
			SetAssets();
			Vector3 c = Camera.main.ScreenToWorldPoint(new Vector3(0,
	        	                                               Screen.width*(0.09f),
	        	                                               Camera.main.nearClipPlane));
	        	
	        Vector3 b = transform.position;
	        b.y = c.y;
	        transform.position = b;
		}
		base.Update ();
	}
	
	protected override void Tocado ()
	{
	    if(!HMotor.Instance.mensajeExit.activeSelf) 
	    {
			if(GameController.Instance.mute)
			{
				GameController.Instance.mute = false;
				AudioListener.volume = 1;
				spriteRenderer.sprite = spriteOn;
			}
			else
			{
				GameController.Instance.mute = true;
				AudioListener.volume = 0;
				spriteRenderer.sprite = spriteOff;
			}	
	    }
	}
}
