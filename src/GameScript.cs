using UnityEngine;

public class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Ordered board squares. Index 0 is the start and the last index is the goal, so reaching
	/// tileArray.Length-1 wins. Start hides their renderers, so only their positions are used.
	/// </summary>
	public GameObject[] tileArray;
	
	/// <summary>
	/// Squares the pieces stand on now. The matching targets further down hold the square each
	/// piece is heading for after a roll, and FixedUpdate walks the current index up to its target
	/// one square at a time.
	/// </summary>
	int playerTile = 0;
	int computerTile = 0;
	
	int playerTileTarget = 0;
	int computerTileTarget = 0;
	
	public GameObject playerPiece;
	public GameObject computerPiece;
	
	public GameObject boardView;
	
	/// <summary>
	/// Read by OnGUI to choose the screen and by FixedUpdate to steer the camera and movement. A
	/// round runs playerTurn, playerRollDisplay, playerMoving, computerTurn, computerRollDisplay,
	/// computerMoving, then back to playerTurn until a win state.
	/// </summary>
	string gameState = "MAINMENU";
	
	int dice = 0;
	/// <summary>
	/// Counts down once per fixed step between single-square moves. It starts at 0, so the first
	/// square moves after one step.
	/// </summary>
	int moveWait = 0;
	
	public Texture2D blackTex;
	
	/// <summary>
	/// The computer's roll equals this value every turn, so a higher level moves it faster.
	/// </summary>
	int AIlevel = 6;
	
	// Use this for initialization
	void Start () {
		for (int a=0; a<tileArray.Length; a++) {
			tileArray[a].renderer.enabled = false;
		}
	}
	
	void OnGUI() {
		if (gameState == "MAINMENU") {
			
			// Saving and restoring GUI.color keeps the translucent black tint on the backdrop
			// only. The rectangle overhangs the screen by 10 pixels on each side.
			Color temp = GUI.color;
			GUI.color = new Color(0,0,0,0.8f);
			GUI.DrawTexture(new Rect(-10, -10, Screen.width+20, Screen.height+20), blackTex);
			GUI.color = temp;
			
			GUILayout.Label("");
			GUILayout.Label("Lesbianage - made by Alex Example in 2 hours for KOTM#41");
			GUILayout.Label("");
			GUILayout.Label("AI level is "+AIlevel);
			if (GUILayout.Button("New Game")) {
				playerTile = 0;
				computerTile = 0;
				
				playerTileTarget = 0;
				computerTileTarget = 0;
				gameState = "playerTurn";
			}
			
			GUILayout.Label("");
			
			if (GUILayout.Button("Story")) {
				gameState = "STORY";
			}
			
			GUILayout.Label("");
			GUILayout.Label("");
			if (GUILayout.Button("Set AI Level 1")) {
				AIlevel = 1;
			}
			if (GUILayout.Button("Set AI Level 2")) {
				AIlevel = 2;
			}
			if (GUILayout.Button("Set AI Level 3")) {
				AIlevel = 3;
			}
			if (GUILayout.Button("Set AI Level 4")) {
				AIlevel = 4;
			}
			if (GUILayout.Button("Set AI Level 5")) {
				AIlevel = 5;
			}
			if (GUILayout.Button("Set AI Level 6")) {
				AIlevel = 6;
			}
		}
		else if (gameState == "STORY") {
			
			Color temp = GUI.color;
			GUI.color = new Color(0,0,0,0.8f);
			GUI.DrawTexture(new Rect(-10, -10, Screen.width+20, Screen.height+20), blackTex);
			GUI.color = temp;
			
			GUILayout.Label("Whilst doing cool spy espionage stuff, your girlfriend calls you!");
			GUILayout.Label("she says you have been neglecting her, and if you aren't");
			GUILayout.Label("going to rock her world tonight, there won't be another chance!");
			GUILayout.Label("");
			GUILayout.Label("trouble is the place you were spying on has a prototype lesbobot");
			GUILayout.Label("programmed to solve your girlfriend's problems it sets off to");
			GUILayout.Label("satisfy your girl! you must make it back first!");
			GUILayout.Label("");
			if (GUILayout.Button("Back")) {
				gameState = "MAINMENU";
			}
		}
		else if (gameState == "playerTurn") {
			if (GUILayout.Button("Roll")) {
				// The integer overload excludes the upper bound, so the roll is 1 to 6.
				dice = Random.Range(1,7);
				
				gameState = "playerRollDisplay";
				playerTileTarget+=dice;
				
			}
		}
		else if (gameState == "playerRollDisplay") {
			GUILayout.Label("You rolled a "+dice);
			if (GUILayout.Button("Move")) {
				gameState = "playerMoving";
			}
		}
		else if (gameState == "playerMoving") {
			GUILayout.Label("moving...");
			
		}
		
		
		// This needs no input: computerTurn, set by FixedUpdate, becomes computerRollDisplay here.
		// Because the next check is a plain if, the roll shows in the same call.
		if (gameState == "computerTurn") {
			dice = AIlevel;
			
			gameState = "computerRollDisplay";
			computerTileTarget+=dice;
		}
		if (gameState == "computerRollDisplay") {
			GUILayout.Label("Computer rolled a "+dice);
			if (GUILayout.Button("Move")) {
				gameState = "computerMoving";
			}
		}
		else if (gameState == "computerMoving") {
			GUILayout.Label("moving...");
			print("compmove");
		}
		
		
		if (gameState == "playerWin") {
			GUILayout.Label("Player Wins!");
			if (GUILayout.Button("Continue")) {
				gameState = "MAINMENU";
			}
		}
		if (gameState == "computerWin") {
			GUILayout.Label("Computer Wins!");
			if (GUILayout.Button("Continue")) {
				gameState = "MAINMENU";
			}
		}
		
		
	}
	
	void FixedUpdate () {
		// piece visuals
		playerPiece.transform.position = playerPiece.transform.position-(playerPiece.transform.position-(tileArray[playerTile].transform.position+new Vector3(0.2f,0.1f,-0.2f)))*0.1f;
		computerPiece.transform.position = computerPiece.transform.position-(computerPiece.transform.position-(tileArray[computerTile].transform.position+new Vector3(-0.2f,0.1f,0.2f)))*0.1f;
		
		// view
		
		Vector3 tpos = transform.parent.position;
		if (gameState == "playerMoving" || gameState == "playerWin") {
			transform.parent.position = playerPiece.transform.position + new Vector3(0,0.5f,0);
		}
		else if (gameState == "computerMoving" || gameState == "computerWin") {
			transform.parent.position = computerPiece.transform.position + new Vector3(0,0.5f,0);
		}
		else {
			transform.parent.position = boardView.transform.position;
		}
		transform.parent.position = Vector3.Lerp(tpos, transform.parent.position, 0.1f);
		
		if (gameState == "playerMoving") {
			// A square is taken at most every 41 steps, as the counter resets to 40 and must drop
			// below 0. The last-square check comes first, so a win beats handing over the turn.
			// For example, rolling 3 on square 2 gives target 5, then 3, 4, 5, then computerTurn.
			moveWait--;
			if (playerTileTarget>playerTile && moveWait<0) {
				playerTile++;
				moveWait = 40;
			}
			if (playerTile==tileArray.Length-1) {
					gameState = "playerWin";
			}
			else if (playerTileTarget == playerTile) {
				gameState = "computerTurn";
			}
		}
		
		if (gameState == "computerMoving") {
			// Same stepping as the player's, ending in computerWin or a return to playerTurn.
			moveWait--;
			if (computerTileTarget>computerTile && moveWait<0) {
				computerTile++;
				moveWait = 40;
			}
			if (computerTile==tileArray.Length-1) {
					gameState = "computerWin";
			}
			else if (computerTileTarget == computerTile) {
				gameState = "playerTurn";
			}
		}
	}
}
