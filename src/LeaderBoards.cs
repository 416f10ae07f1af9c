/*
 * Leaderboard button that shows the podium sprite. When tapped while no exit message is up, it
 * opens the platform leaderboard through GameCenter. With estatico set, Start pins its height to
 * 9% of the screen width above the bottom edge and keeps its x.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class LeaderBoards : Boton 
{
	public SpriteRenderer spriteRenderer;
	public Sprite spritePlay;
	public bool estatico;	
	
	private void SetAssets()
	{
		spritePlay = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/podio");
		spriteRenderer.sprite = spritePlay;
	}

	// Use this for initialization
	void Start () 
	{
		SetAssets();
		if(estatico)
		{
			Vector3 c = Camera.main.ScreenToWorldPoint(new Vector3(0,
        	                                               Screen.width*(0.09f),
        	                                               Camera.main.nearClipPlane));
        	
        	Vector3 b = transform.position;
        	b.y = c.y;
        	transform.position = b;
		}
	}
	
	protected override void Update()
	{
		// Outside play mode, the sprite and placement are reapplied every frame; tap detection
		// runs in both cases.
		if(!Application.isPlaying)
		{
			SetAssets();
			if(estatico)
			{
				Vector3 c = Camera.main.ScreenToWorldPoint(new Vector3(0,
	        	                                               Screen.width*(0.09f),
	        	                                               Camera.main.nearClipPlane));
	        	
	        	Vector3 b = transform.position;
	        	b.y = c.y;
	        	transform.position = b;
			}
		}
		base.Update ();
	}
	
	protected override void Tocado ()
	{
	    if(!HMotor.Instance.mensajeExit.activeSelf) 
			GameController.Instance.gameCenter.ShowLeaderBoards();
	}
}
