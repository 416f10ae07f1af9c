using System.IO;

/// <summary>
/// Save file: best score, tutorial done and game-service opt-in, one per line.
/// </summary>
public class HSave
{
	public int score;
	public bool tutorial;
	public bool gameCenter;
	private string archivo;

	public HSave(string _archivo)
	{
		archivo = _archivo;
		if (File.Exists(archivo))
		{
			string[] lineas = File.ReadAllLines(archivo);
			score = int.Parse(lineas[0]);
			tutorial = bool.Parse(lineas[1]);
			gameCenter = bool.Parse(lineas[2]);
		}
	}

	public void Save()
	{
		File.WriteAllLines(archivo, new string[] { score.ToString(), tutorial.ToString(), gameCenter.ToString() });
	}
}
