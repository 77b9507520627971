/*
 * Tests that steer the cursor with arrow keys and turn cards with Enter, reading the board array
 * and counters by reflection; the 4*4 level keeps the runs short. They cover stops at the edges,
 * mismatched, repeated and matched turns, two full games with separate times, and a sub error that
 * stops the clock.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

// Playing the board to the end, and playing again.
public class BoardTests {
	[Fact]
	public void ArrowsMoveOneSquareAndStayAtTheEdges() {
		Player p = Player.ToBoard("1");
		string[] seen = new string[3];
		p.Press(Keys.Up, Keys.Left).Do(() => seen[0] = p.Var("square") + p.Var("row") + p.Var("column"))
			.Press(Keys.Right, Keys.Down).Do(() => seen[1] = p.Var("square") + p.Var("row") + p.Var("column"))
			.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Right, Keys.Right, Keys.Right).Do(() => seen[2] = p.Var("square") + p.Var("row") + p.Var("column"))
			.Do(() => p.Game.mainForm.Close());
		p.Play();
		// Row and column count from 1, and square is (row-1)*10+(column-1): Up and Left at 1,1
		// leave square 0, and three Downs and Rights from 2,2 stop at 4,4, which is square 33.
		Assert.Equal(new[] { "011", "1122", "3344" }, seen);
	}

	[Fact]
	public void SecondCardMatchesAndEmptiesBothOrWaitsAndTurnsBack() {
		Player p = Player.ToBoard("1");
		string[] board = null;
		int first = 0, other = 0, twin = 0;
		DateTime turned = DateTime.MinValue;
		p.Do(() => {
			// The game's own array is read again later, so this copy keeps the board as dealt.
			board = (string[])p.Value<string[]>("var__main_board").Clone();
			other = new[] { 1, 2, 3 }.First(s => board[s] != board[first]);
			twin = new[] { 1, 2, 3, 10, 11, 12, 13, 20, 21, 22, 23, 30, 31, 32, 33 }.First(s => board[s] == board[first]);
			turned = DateTime.Now;
		}).Turn(() => first).Turn(() => other).Turn(() => first).Turn(() => first).Do(() => {
			// The mismatched and repeated turns must keep the game busy for at least 6 seconds in
			// all before these checks run.
			Assert.True((DateTime.Now - turned).TotalSeconds >= 6, board[first] + " " + board[other] + " " + (DateTime.Now - turned));
			Assert.Equal(new[] { "1", "2", "0" }, new[] { p.Var("flip"), p.Var("turns"), p.Var("matches") });	// one card turned twice is no pair
			Assert.Equal(board, p.Value<string[]>("var__main_board"));
		}).Turn(() => first).Turn(() => twin).Do(() => {
			Assert.Equal(new[] { "1", "3", "1" }, new[] { p.Var("flip"), p.Var("turns"), p.Var("matches") });
			// A matched pair sets both of its squares to "0".
			Assert.Equal(new[] { "0", "0" }, new[] { p.Value<string[]>("var__main_board")[first], p.Value<string[]>("var__main_board")[twin] });
		}).Turn(() => first).Do(() => {
			Assert.Equal("1", p.Var("flip"));	// an emptied square turns no card
			p.Game.mainForm.Close();
		});
		p.Play();
	}

	[Fact]
	public void EachGameEndsAfterItsOwnPairsWithItsOwnTime() {
		Player p = Player.ToBoard("1");
		int[] times = new int[2];
		Action<string> time = text => {
			Match m = Regex.Match(text, @"^Congratulations!! You completed the board in 0:(\d+) Would you like to play again\?$");
			Assert.True(m.Success, text);
			Assert.Null(p.Game.htControls["__main_hk"]);
			// The +1 keeps a first reading of 0:00 from leaving times[0] at 0, which would send
			// the second game's time to slot 0 as well.
			times[times[0] == 0 ? 0 : 1] = int.Parse(m.Groups[1].Value) + 1;
		};
		p.Then(() => p.Var("seconds") == "3").MatchAll().Answer("Game Over", DialogResult.Yes, time)
			.Shows("4. Insane-  10*10").Type("1").Shows("What is your name?").Type("Bo\r").Shows("press spacebar").Type(" ")
			.MatchAll().Answer("Game Over", DialogResult.No, time);
		p.Play();
		// The first game waited for 3 seconds, so it reads 0:03 or 0:04 (4 or 5); the second
		// starts its clock afresh and reads 0:00 or 0:01.
		Assert.InRange(times[0], 4, 5);
		Assert.InRange(times[1], 1, 2);
		Assert.False(p.Game.mainForm.Visible);
		Assert.False(System.IO.File.Exists(p.DisplayedPath));
	}

	[Fact]
	public void ErrorInASubAsksToContinueWithTheClockStopped() {
		Player p = Player.ToBoard("1");
		Timer clock = null;
		bool clockInBox = true;
		try {
			p.Do(() => {
				clock = (Timer)p.Game.htControls["__main_timer1"];
				System.IO.File.Delete(p.DisplayedPath);
				// A directory at the log's path makes writing the next line fail, which raises the
				// sub error box.
				System.IO.Directory.CreateDirectory(p.DisplayedPath);	// no line can be written now
			}).MatchAll().Answer("Game Over", DialogResult.Yes)
				.Answer("Basic4ppc", DialogResult.Yes, text => {
					Assert.StartsWith("An error occurred on sub _io_printwithnotime.", text);
					Assert.EndsWith("Continue?", text);
					clockInBox = clock.Enabled;
					// Removing it here lets the game write again once it continues.
					System.IO.Directory.Delete(p.DisplayedPath);
				})
				.Shows("4. Insane-  10*10").Then(() => clock.Enabled)
				.Do(() => { System.IO.File.Delete(p.DisplayedPath); System.IO.Directory.CreateDirectory(p.DisplayedPath); }).Type("1")
				.Answer("Basic4ppc", DialogResult.No, text => Assert.StartsWith("An error occurred on sub _io_mykey.", text));
			p.Play();
		} finally {
			// Leaves no directory behind for the next test if a step failed first.
			if (System.IO.Directory.Exists(p.DisplayedPath)) { System.IO.Directory.Delete(p.DisplayedPath); }
		}
		Assert.False(clockInBox);
		Assert.False(p.Game.mainForm.Visible);
	}
}
