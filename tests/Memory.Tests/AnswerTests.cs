/*
 * Each test chains Player steps that run in order while the game runs, each waiting for its box or
 * text, then asserts on what the steps saved or on game fields read by reflection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Directions, level, name and clock: the answers typed in the text box reach their subs.
public class AnswerTests {
	[Fact]
	public void DirectionsPlayForTheLengthOfTheirSoundThenTheMenu() {
		Player p = new Player();
		DateTime answered = DateTime.MaxValue;
		TimeSpan waited = TimeSpan.Zero;
		p.Answer("speech", DialogResult.No)
			.Answer("Welcome", DialogResult.Yes, text => answered = DateTime.Now)
			.Shows("Please select what level you want to play.")
			.Do(() => { waited = DateTime.Now - answered; p.Game.mainForm.Close(); });
		p.Play();
		// The menu must appear only after the directions sound's length has passed; the upper
		// bound allows for the 100 ms step ticks.
		Assert.InRange(waited.TotalSeconds, 1.9, 5);	// directions.wav lasts 2 s
	}

	[Fact]
	public void LevelKeyBuildsABoardOfPairsAfterTheScreenReadersKey() {
		Player p = Player.ToMenu(speech: true);
		// With speech on, the first key "3" picks no level; "2" then picks the 6*6 one.
		p.Type("3").Type("2").Shows("What is your name?").Do(() => p.Game.mainForm.Close());
		p.Play();
		Assert.Equal("6", p.Var("measure"));
		string[] board = p.Value<string[]>("var__main_board");
		// Squares are row*10+column in 100 slots: the 36 on the board hold 1 to 18 twice each, and
		// the other 64 stay null.
		var onBoard = Enumerable.Range(0, 6).SelectMany(r => Enumerable.Range(r * 10, 6)).Select(s => board[s]);
		Assert.Equal(Enumerable.Range(1, 18).SelectMany(n => new[] { n.ToString(), n.ToString() }), onBoard.OrderBy(int.Parse));
		Assert.Equal(100 - 36, board.Count(s => s == null));
	}

	[Fact]
	public void TypedNameStopsBackspaceAtItsStartAndReachesNameSet() {
		Player p = Player.ToMenu();
		// The second backspace finds nothing left to delete and must leave the prompt intact.
		p.Type("2").Shows("What is your name?").Type("\rA\b\b").Type("Ada").Shows("What is your name?\r\nAda")
			.Type("\r").Shows("Welcome Ada If you are ready then press spacebar to start the clock")
			.Do(() => p.Game.mainForm.Close());
		p.Play();
		Assert.Equal("Ada", p.Var("name"));
	}

	[Fact]
	public void SpaceStartsTheClockAndTheBoardKeys() {
		Player p = Player.ToBoard("2");
		string displayed = null;
		p.Then(() => p.Var("seconds") == "2").Do(() => {
			Assert.True(((Timer)p.Game.htControls["__main_timer1"]).Enabled);
			Assert.NotNull(p.Game.htControls["__main_hk"]);
			displayed = System.IO.File.ReadAllText(p.DisplayedPath);
			p.Game.mainForm.Close();
		});
		p.Play();
		// Each key is logged with its character code: 50 for "2" and 32 for the space.
		Assert.Equal("Please select what level you want to play.\n1. easy-4*4 \n2. Moderate- 6*6\n3. Hard- 8*8\n4. Insane-  10*10\n2 = 50\n"
			+ "What is your name?\nAda\nWelcome Ada If you are ready then press spacebar to start the clock\n  = 32\n", displayed.Replace("\r", ""));
	}

	[Fact]
	public void FormGettingTheFocusPutsItInTheTextBox() {
		Player p = Player.ToMenu();
		// Clearing sender and the focus first makes the next step wait until the activation sets
		// them again.
		p.Do(() => { p.Game.sender = ""; p.Game.mainForm.ActiveControl = null; Player.Deliver(p.Game.mainForm, 6, 1); })	// WM_ACTIVATE
			.Then(() => p.Game.sender == "__io_thisform" && p.TextBox(true) != null).Do(() => p.Game.mainForm.Close());
		p.Play(20);
	}
}
