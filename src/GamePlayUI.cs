/*
 * Declares references to a pause sprite and a score text, with no methods.
 */
using UnityEngine;

public class GamePlayUI : MonoBehaviour 
{
	int estado;
	
	public SpriteRenderer pausaSprite;
	public TextMesh scoreText;
	
	float alpha;
}
