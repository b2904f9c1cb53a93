// The start: reads commands from standard input, one a line, runs each on the scene and prints
// what the screen shows; at the end of input it saves the settings, as the game does on quitting.
using System;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scene scene = new Scene ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "")
				continue;
			if (scene.Do (line))
				Console.WriteLine (scene.Show ());
			else
				Console.WriteLine ("cannot read: " + line);
		}
		PlayerPrefs.Save ();
	}
}
