using UnityEngine;

public class LoadingScreen : MonoBehaviour 
{
	private static LoadingScreen instance = null;
	public Texture2D texture;

	/// <summary>
	/// Only the first instance survives scene loads. A duplicate destroys itself and hides the
	/// surviving overlay.
	/// </summary>
	void Awake()
	{
		if (instance) 
		{
			Destroy (gameObject);
			hide ();
			return;
		}
		instance = this;
		
		gameObject.AddComponent<GUITexture> ().enabled = false;
		guiTexture.texture = texture;
		// GUITexture positions are viewport coordinates, so 0.5, 0.5 centres the image.
		transform.position = new Vector3 (0.5f, 0.5f, 1);
		
		DontDestroyOnLoad (this);
	}
	
	
	
	/// <summary>
	/// Show and hide do nothing when there is no instance.
	/// </summary>
	public static void show()
	{
		if (!InstanceExists ()) 
		{
			return;
		}
		instance.guiTexture.enabled = true;

	}
	
	public static void hide()
	{
		if (!InstanceExists ()) 
		{
			return;
		}
		instance.guiTexture.enabled = false;
	}
	
	//Unity has a lot of really weird behavior surrounding checking references when you
	//destroy the gameObject so I'm going to put all of those comparisons here.
	static private bool InstanceExists()
	{
		return instance != null;
	}
}
