/*
 * Drives the game script through Program.Load and Program.Draw the way Main does: a Draw given a
 * button's text clicks that button, and FixedUpdate messages advance movement between clicks.
 * Helpers read private int fields by reflection, run FixedUpdate steps, and play turns until
 * buttons show again or a game is won. The facts check the menu, AI level, story screen,
 * restarting, tile-by-tile pacing, computer moves, winning and the gliding of pieces and camera.
 * Player rolls come from System.Random, so tests that need an outcome keep playing until it
 * appears.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests {
	static int Field(GameScript game, string name) {
		// Throws if the name isn't a non-public instance field, and the cast fails unless the
		// field is an int.
		return (int)typeof(GameScript).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
	}
	
	static void Steps(GameScript game, int count) {
		for (int a=0; a<count; a++) {
			game.SendMessage("FixedUpdate");
		}
	}
	
	// Clicks a button, then goes round as Main does until the screen holds buttons again.
	static string Play(GameScript game, string clicked) {
		Program.Draw(game, clicked);
		string screen = "";
		// Allows up to 100 rounds of 50 steps; if no button has appeared by then, the assert below
		// fails.
		for (int a=0; a<100 && !screen.Contains("["); a++) {
			Steps(game, 50);
			screen = Program.Draw(game, null);
		}
		Assert.Contains("[", screen);
		return screen;
	}
	
	static string Finish(GameScript game) {
		string screen = Play(game, "New Game");
		// Clicks Roll when it is offered and Move otherwise, for at most 100 turns, stopping on
		// the first screen that names a winner.
		for (int a=0; a<100 && !screen.Contains("Wins!"); a++) {
			screen = Play(game, screen.Contains("[Roll]") ? "Roll" : "Move");
		}
		return screen;
	}
	
	static void Near(Vector3 expected, Vector3 actual) {
		// Compares to four decimal places, which absorbs float rounding in the lerps.
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
	}
	
	[Fact]
	public void StartHidesTilesAndShowsMenu() {
		GameScript game = Program.Load();
		Assert.All(game.tileArray, t => Assert.False(t.renderer.enabled));
		string screen = Program.Draw(game, null);
		Assert.Contains("Lesbianage - made by Alex Example in 2 hours for KOTM#41", screen);
		Assert.Contains("AI level is 6", screen);
		Assert.Contains("[New Game]\n\n[Story]", screen);
		for (int a=1; a<=6; a++) {
			Assert.Contains("[Set AI Level "+a+"]", screen);
		}
	}
	
	[Fact]
	public void SetAILevel() {
		GameScript game = Program.Load();
		Program.Draw(game, "Set AI Level 3");
		Assert.Contains("AI level is 3", Program.Draw(game, null));
	}
	
	[Fact]
	public void StoryAndBack() {
		GameScript game = Program.Load();
		Assert.DoesNotContain("[Back]", Program.Draw(game, "Story"));
		string screen = Program.Draw(game, null);
		Assert.Contains("satisfy your girl! you must make it back first!\n\n[Back]", screen);
		Program.Draw(game, "Back");
		screen = Program.Draw(game, null);
		Assert.Contains("[New Game]", screen);
		Assert.DoesNotContain("[Back]", screen);
	}
	
	[Fact]
	public void NewGameAfterFinishedGame() {
		GameScript game = Program.Load();
		Program.Draw(game, "Set AI Level 1");
		Finish(game);
		Program.Draw(game, "Continue");
		Assert.DoesNotContain("[Roll]", Program.Draw(game, "New Game"));
		Assert.Contains("[Roll]", Program.Draw(game, null));
		Assert.Equal(0, Field(game, "playerTile"));
		Assert.Equal(0, Field(game, "computerTile"));
	}
	
	[Fact]
	public void PlayerRollsAndMovesTileByTile() {
		GameScript game = Program.Load();
		Program.Draw(game, "New Game");
		// A click pass draws the controls of the pass before it, as the engine's layout pass measured them.
		Assert.Equal("[Roll]", Program.Draw(game, "Roll"));
		string screen = Program.Draw(game, null);
		// Takes the single character 13 places after the start of "You rolled a ", which is the
		// length of that text, and turns it into its digit.
		int dice = screen[screen.IndexOf("You rolled a ")+13]-'0';
		Assert.InRange(dice, 1, 6);
		Assert.Equal(screen, Program.Draw(game, "Move"));
		Assert.Contains("moving...", Program.Draw(game, null));
		// Starting last at -41 lets the first change pass the spacing check below even at step 0,
		// since 0-(-41) is 41.
		int tile = 0, last = -41;
		for (int a=0; a<300; a++) {
			Steps(game, 1);
			if (Field(game, "playerTile") != tile) {
				// Each tile change must come at least 41 steps after the one before, and the tile
				// may only go up by one.
				Assert.True(a-last >= 41);
				Assert.Equal(++tile, Field(game, "playerTile"));
				last = a;
			}
		}
		Assert.Equal(dice, tile);
		Assert.Contains("Computer rolled a 6\n[Move]", Program.Draw(game, null));
	}
	
	[Fact]
	public void ComputerMovesByAILevel() {
		GameScript game = Program.Load();
		Program.Draw(game, "Set AI Level 2");
		Program.Draw(game, "New Game");
		Program.Draw(game, "Roll");
		string screen = Play(game, "Move");
		Assert.Contains("Computer rolled a 2\n[Move]", screen);
		Assert.Equal(screen, Program.Draw(game, "Move"));
		// MonoBehaviour.print writes to Console.Error, so stderr is swapped for a StringWriter to
		// catch what the computer's turn prints.
		TextWriter err = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Assert.Contains("[Roll]", Play(game, null));
		Console.SetError(err);
		Assert.Contains("compmove", log.ToString());
		Assert.Equal(2, Field(game, "computerTile"));
	}
	
	[Fact]
	public void FirstToLastTileWinsWithStepsLeft() {
		GameScript game = Program.Load();
		Program.Draw(game, "Set AI Level 1");
		Assert.Contains("Player Wins!\n[Continue]", Finish(game));
		Assert.Equal(19, Field(game, "playerTile"));
		Program.Draw(game, "Continue");
		Assert.Contains("[New Game]", Program.Draw(game, null));
		// At level 6 the computer reaches the last tile on its fourth turn with five steps left,
		// unless the player's first four rolls get there before.
		Program.Draw(game, "Set AI Level 6");
		string screen = "";
		// Up to 30 whole games are played, because a level-1 player can still win first with lucky
		// rolls.
		for (int a=0; a<30 && !screen.Contains("Computer Wins!"); a++) {
			screen = Finish(game);
			Program.Draw(game, "Continue");
		}
		Assert.Contains("Computer Wins!\n[Continue]", screen);
		Assert.Equal(19, Field(game, "computerTile"));
		Assert.Equal(24, Field(game, "computerTileTarget"));
	}
	
	[Fact]
	public void PiecesAndCameraGlide() {
		GameScript game = Program.Load();
		Transform rig = game.transform.parent;
		Steps(game, 1);
		Near(new Vector3(0.02f,0.01f,-0.02f), game.playerPiece.transform.position);
		Near(new Vector3(-0.02f,0.01f,0.02f), game.computerPiece.transform.position);
		// Expects the rig to start at the origin and cover a tenth of the way to the board view in
		// one step.
		Near(game.boardView.transform.position*0.1f, rig.position);
		Program.Draw(game, "New Game");
		Program.Draw(game, "Roll");
		Program.Draw(game, "Move");
		Vector3 before = rig.position;
		Steps(game, 1);
		// Once moving, the rig aims half a unit above the player piece and again covers a tenth of
		// the remaining distance per step.
		Near(Vector3.Lerp(before, game.playerPiece.transform.position+new Vector3(0,0.5f,0), 0.1f), rig.position);
	}
}
