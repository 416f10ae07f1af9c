using UnityEngine;

/// <summary>
/// Stone the sleeping character sits in. Once Activado, while the character wakes, it fades out
/// over tiempo seconds and deactivates.
/// </summary>
public class Petro : MonoBehaviour
{
	public enum Estado {Normal, Activado};
	public Estado estado;
	public float tiempo;

	private SpriteRenderer spriteRenderer;
	private float alpha = 1;

	void Awake()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	void Start()
	{
		// The character only sleeps on the first play, so later plays have no stone.
		if (!GameController.Instance.firstTimePlayed)
		{
			gameObject.SetActive(false);
		}
	}

	void Update()
	{
		if (estado == Estado.Activado)
		{
			if (alpha <= Time.deltaTime / tiempo)
			{
				alpha = 0;
				gameObject.SetActive(false);
			}
			else
			{
				alpha -= Time.deltaTime / tiempo;
			}

			Color color = spriteRenderer.color;
			color.a = alpha;
			spriteRenderer.color = color;
		}
	}
}
