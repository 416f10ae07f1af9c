using UnityEngine;

/// <summary>
/// The sprite atlases of the current resolution; path is "@1x" on phones and "@2x" on tablets.
/// </summary>
[System.Serializable]
public class HAssetsManager
{
	public string path;
	public HAtlas atlasLoading;
	public HAtlas atlasGame;

	public HAssetsManager()
	{
		atlasLoading = new HAtlas(this, "Loading");
		atlasGame = new HAtlas(this, "Game");
	}
}
