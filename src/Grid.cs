/*
 * Exposes one scene-wide instance holding an array of positions.
 */
using UnityEngine;

public class Grid : MonoBehaviour {

	private static Grid instance;
	public float[] posiciones;

	public static Grid Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (Grid)FindObjectOfType(typeof(Grid));
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;

	}

}
