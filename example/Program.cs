/*
 * Reads commands until input ends, plays each as a tap, drag or wait on the built room, then
 * prints the player's position and move count; other lines print only the usage.
 */
using System;
using System.Globalization;
using UnityEngine;

// Builds the room, then plays each typed command and prints where the player is.
GameObject player = Room.Build();
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float[] n = new float[Math.Max(words.Length - 1, 0)];
	bool isNumber = true;
	for (int i = 0; i < n.Length; i++) {
		isNumber &= float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
	}
	// The key is the verb plus its argument count, so "tap 3 4" becomes "tap 2"; an empty line or
	// any argument that is not a number gives "" and the usage.
	string command = words.Length > 0 && isNumber ? words[0] + " " + n.Length : "";
	if (command == "tap 2") {
		Room.Tap(n[0], n[1]);
	}
	else if (command == "drag 4") {
		Room.Drag(n[0], n[1], n[2], n[3]);
	}
	else if (command == "wait 1") {
		Host.Run(n[0]);
	}
	else {
		Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | wait SECONDS");
		continue;
	}
	Vector3 at = player.transform.position;
	Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "player at ({0:0.00}, {1:0.00}), moves: {2}",
		at.x, at.y, GameMaster.instance.stats.amtMoves));
}
