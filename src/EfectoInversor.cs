/*
 * Sprite that hovers along with the player's horizontal position while its opacity pulses between
 * a floor and full. Start fixes the anchor position and the starting alpha. Update then drives a
 * two-state ramp: state 0 raises alpha and state 1 lowers it, and each flips to the other when it
 * arrives. In edit mode the sprite is reloaded by name every frame instead.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EfectoInversor : MonoBehaviour
{
	private Vector2 posInicial;
	
	private SpriteRenderer spriteRenderer;
	
	private Sprite spriteUno;
	
	public string spriteUnoName;
	
	private float alpha;
	private float tiempoCambio = 0.6f;
	private float minOpacity = 0.3f;
	private int estado;
	
	public float des;
	public float estadoInicial;
	public float desAlpha;
	
	private void SetAssets()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		
		spriteUno = GameController.Instance.assets.atlasGame.GetSprite( spriteUnoName );
		
		spriteRenderer.sprite = spriteUno;
	}

	private void Awake()
	{
		SetAssets();
	}
	
	void Start()
	{
		posInicial = new Vector2();
		posInicial.Set ( transform.position.x, transform.position.y );
		
		// With a desAlpha of 0.2, alpha starts at 0.5 when estadoInicial is 0 and at 0.8
		// otherwise, so instances pulse out of step.
		if ( estadoInicial == 0 )
			alpha = minOpacity + desAlpha;
		else
			alpha = 1f - desAlpha;
		CambiarAlpha ( alpha );
	}

	void Update()
	{
		if (Application.isPlaying == false)
		{
			SetAssets();
		}
		else
		{
			Vector2 pos = transform.position;
			// x is the player's x plus the start x, so the start x acts as an offset; des shifts
			// the phase of the 0.1-unit wobble.
			pos.x = GamePlay.Instance.personaje.transform.position.x + posInicial.x + 0.1f * Mathf.Cos ( Time.time + des );
			pos.y = posInicial.y + 0.1f * Mathf.Sin ( Time.time + des );
			transform.position = pos;

			switch ( estado )
			{
			case 0:
				if ( ( 1f - alpha ) < Time.deltaTime )
				{
					alpha = 1;
					estado = 1;
				}
				else
					alpha += ( 1f - minOpacity ) / tiempoCambio * Time.deltaTime;
				break;
			case 1:
				if ( ( alpha - minOpacity ) < Time.deltaTime)
				{
					alpha = minOpacity;
					estado = 0;
				}
				else
					alpha -= ( 1f - minOpacity ) / tiempoCambio * Time.deltaTime;
				break;
			}
			CambiarAlpha ( alpha );
			
			if ( alpha < (1f - minOpacity)*1.5f )
				spriteRenderer.sortingOrder = -2;
			else
				spriteRenderer.sortingOrder = -1;
		}
	}

	private void CambiarAlpha ( float _alpha )
	{
		Color color = spriteRenderer.color;
		color.a = _alpha;
		spriteRenderer.color = color;
	}
}
