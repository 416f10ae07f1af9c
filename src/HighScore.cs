/*
 * Shows the saved best score on the UI sorting layer at order 5. It reads the save once at Start,
 * and FinalScore calls SetText to refresh it after the save changes.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class HighScore : MonoBehaviour {

	TextMesh text;
	// Use this for initialization
	void Awake()
	{
		((MeshRenderer )gameObject.GetComponent(typeof(MeshRenderer))).sortingLayerName = "Ui";
    	((MeshRenderer )gameObject.GetComponent(typeof(MeshRenderer))).sortingOrder = 5;
		text = gameObject.GetComponent<TextMesh>();
	}
	
	void Start () {
		text.text = GameController.Instance.save.score.ToString();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void SetText(){
		text.text = GameController.Instance.save.score.ToString();
	}

}
