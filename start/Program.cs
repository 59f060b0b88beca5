using System;

/// <summary>
/// Loads the scene, runs its first frame, then reads one command a line until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene scene = new Scene();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			scene.Command(line);
		}
	}
}
