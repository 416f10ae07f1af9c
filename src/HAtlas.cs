using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sprites of one atlas under Resources, looked up by name.
/// </summary>
public class HAtlas
{
	private HAssetsManager assets;
	private string nombre;
	private Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

	public HAtlas(HAssetsManager _assets, string _nombre)
	{
		assets = _assets;
		nombre = _nombre;
	}

	public void Load()
	{
		sprites.Clear();
		foreach (Sprite sprite in Resources.LoadAll<Sprite>(assets.path + "/" + nombre))
		{
			sprites[sprite.name] = sprite;
		}
	}

	/// <summary>
	/// Null for a name the atlas doesn't hold.
	/// </summary>
	public Sprite GetSprite(string _nombre)
	{
		Sprite sprite;
		sprites.TryGetValue(_nombre, out sprite);
		return sprite;
	}
}
