/*
 * Detects taps on this object and calls the overridable Tocado hook. On Android, iPhone and WP8
 * players it checks each touch that began this frame; elsewhere it checks a left mouse press. In
 * both cases it raycasts from the pointer's world position, taken from Camera.main, against layer
 * 5 only. Subclasses override Tocado for the action, and those that override Update call
 * base.Update to keep detection.
 */
using UnityEngine;

public class Boton : MonoBehaviour
{
	protected virtual void Update ()
	{
		switch(Application.platform)
		{
		case RuntimePlatform.Android:
		case RuntimePlatform.IPhonePlayer:
		case RuntimePlatform.WP8Player:
		
			for (int i = 0; i < Input.touchCount ; ++i) {
				
				// Each began touch that hits this object calls Tocado, so two fingers landing on
				// it in the same frame call it twice.
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					int layermask = 1 << 5;
					
					   RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position),
				                                     			-Vector2.zero,
				                                    			 Mathf.Infinity,
				                                    			 layermask);
					if(hit.collider != null && (hit.collider.gameObject) == (this.gameObject))
					{
				
						Tocado();
				    }
				}
			}
		break;
		default:
			if(Input.GetMouseButtonDown(0))
			{
		
				int layermask = 1 << 5;
					
				   RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),
			                                     					-Vector2.zero,
			                                    					 Mathf.Infinity,
			                                    					 layermask);
				if(hit.collider != null && (hit.collider.gameObject) == (this.gameObject))
				{
			
					Tocado();
			    }
			}			
			break;
		}
			
	}
	
	protected virtual void Tocado()
	{
		
	}
}
