using System;
using UnityEngine;

// Does the engine's part: lays out the scene in code and calls the script's messages.
public static class Program {
	public static GameScript Load() {
		GameScript game = new GameScript();
		game.tileArray = new GameObject[20];
		for (int a=0; a<game.tileArray.Length; a++) {
			game.tileArray[a] = new GameObject();
			game.tileArray[a].transform.position = new Vector3(a,0,0);
		}
		game.playerPiece = new GameObject();
		game.computerPiece = new GameObject();
		game.boardView = new GameObject();
		game.boardView.transform.position = new Vector3(9.5f,8,-6);
		game.blackTex = new Texture2D();
		game.transform.parent = new Transform();
		game.SendMessage("Start");
		return game;
	}
	
	// One OnGUI call with the given button clicked (null for none); returns what it drew.
	public static string Draw(GameScript game, string clicked) {
		GUILayout.lines.Clear();
		GUILayout.clicked = clicked;
		game.SendMessage("OnGUI");
		return string.Join("\n", GUILayout.lines);
	}
	
	static void Main() {
		GameScript game = Load();
		string last = null;
		while (true) {
			string screen = Draw(game, null);
			if (screen != last) {
				Console.WriteLine(screen);
				Console.WriteLine("player "+game.playerPiece.transform.position+" computer "+game.computerPiece.transform.position+" camera "+game.transform.parent.position);
				last = screen;
			}
			if (screen.Contains("[")) {
				string line = Console.ReadLine();
				if (string.IsNullOrEmpty(line)) {
					return;
				}
				Draw(game, line);
			}
			for (int a=0; a<50; a++) {
				game.SendMessage("FixedUpdate");
			}
		}
	}
}
