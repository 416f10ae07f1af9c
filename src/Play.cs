/*
 * Resume button showing the play sprite; a tap calls HMotor.UnPause unless the exit message is
 * shown. The sprite is loaded in Awake and Start and reapplied every frame outside play mode.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class Play : Boton 
{
	public SpriteRenderer spriteRenderer;
	public Sprite spritePlay;

	private void SetAssets()
	{
		spritePlay = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/play");
		spriteRenderer.sprite = spritePlay;	
	}
	// Use this for initialization
	void Awake()
	{
		SetAssets();
	}
	
	void Start () 
	{
		
		SetAssets();
	}
	
	protected override void Update()
	{
		if(!Application.isPlaying)
		{
			SetAssets();
		}
		base.Update ();
	}
	
	protected override void Tocado ()
	{
	    if(!HMotor.Instance.mensajeExit.activeSelf) 
			HMotor.Instance.UnPause();
	}
}
