/*
 * Exit-prompt text on the UI sorting layer at order 20, drawn above elements at order 5. Awake
 * sets a built-in Spanish prompt, and each Update replaces it with the localized exit text.
 */
using UnityEngine;

public class TextoSalida : MonoBehaviour 
{
	public TextMesh text;	
	void Awake ()
	{
		((MeshRenderer )gameObject.GetComponent(typeof(MeshRenderer))).sortingLayerName = "Ui";
    	((MeshRenderer )gameObject.GetComponent(typeof(MeshRenderer))).sortingOrder = 20;
		if(text != null)
			text.text = "¿Quieres salir de Golosus?";

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(text != null)
			text.text = GameController.Instance.lang.textoSalir;
	}
}
