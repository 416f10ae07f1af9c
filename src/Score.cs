using UnityEngine;

/// <summary>
/// Score of the current play, shown on this object's TextMesh.
/// </summary>
public class Score : MonoBehaviour
{
	public int puntaje;
	private TextMesh text;
	private static Score instance;

	public static Score Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (Score)FindObjectOfType(typeof(Score));
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		text = gameObject.GetComponent<TextMesh>();
		text.text = puntaje.ToString();
	}

	public void AumentarPuntaje()
	{
		puntaje++;
		text.text = puntaje.ToString();
	}
}
