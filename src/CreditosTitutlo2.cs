/*
 * Displays a second localized credits title each frame, starting transparent and fading in while
 * the credits are Activo and out otherwise, at 2 alpha per second.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class CreditosTitutlo2 : MonoBehaviour {
	
	public TextMesh text;
	void Start () {
		
		Color c = text.color;
		c.a = 0;
		text.color = c;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Outside play mode, alpha is reset to 1 every frame before the fade step, which keeps the
		// text near full opacity in the editor.
		if(!Application.isPlaying)
		{
			Color c = text.color;
			c.a = 1f;
			text.color = c;
			
		}
		
		text.text = GameController.Instance.lang.textoCreditosTres;
			
		Color cc = text.color;
		if(HMotor.Instance.creditos.estado == Creditos.Estado.Activo)
		{
			
			if(1 - cc.a <= Time.deltaTime*2)
				cc.a = 1;
			else
				cc.a += Time.deltaTime*2;
		}
		else
		{
			if(cc.a <= Time.deltaTime*2)
				cc.a = 0;
			else
				cc.a -= Time.deltaTime*2;
		}
		text.color = cc;
	}
}
