using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as its Main builds it, on a thread of its own, and plays it step by step from a WinForms timer
// started on that thread before it: the timer ticks inside the game's message boxes and its Application.Run,
// and the private state of b4p (the board, the clock) is read by reflection.
class Player {
	public Dbasic.b4p Game;
	public string DisplayedPath, Failure;
	readonly List<Func<bool>> steps = new List<Func<bool>>();
	/// <summary>
	/// Counts the steps taken, so a failure can name its step.
	/// </summary>
	int step;

	public Player Then(Func<bool> done) { steps.Add(done); return this; }
	public Player Do(Action action) { return Then(() => { action(); return true; }); }

	// Waits for the message box with this caption, hands its text to check and answers it.
	public Player Answer(string caption, DialogResult answer, Action<string> check = null) {
		return Then(() => {
			Form box = Box(caption);
			if (box == null) { return false; }
			// The message text is read from a private field of the box.
			if (check != null) { check((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)); }
			// Setting DialogResult closes the modal box and hands this answer to the game.
			box.DialogResult = answer;
			return true;
		});
	}

	static Form Box(string caption) {
		// Only modal forms count, so the main form is never taken for a box.
		foreach (Form f in Application.OpenForms) { if (f.Modal && f.Text == caption) { return f; } }
		return null;
	}

	// Sends the keys as the window system does, to the text box that has the focus: down, the character, up.
	public Player Type(string text) { return Do(() => { foreach (char c in text) { Key(char.ToUpperInvariant(c), c); } }); }
	public Player Press(params Keys[] keys) { return Do(() => { foreach (Keys k in keys) { Press(k); } }); }
	/// <summary>
	/// Char 0 sends no character message, only down and up.
	/// </summary>
	void Press(Keys key) { Key((int)key, (char)0); }

	/// <summary>
	/// Code is the virtual key: 'a' upper-cased gives 65, '\r' is 13 (Enter), '\b' is 8
	/// (Backspace), ' ' is 32 (Space).
	/// </summary>
	void Key(int code, char c) {
		Control focused = TextBox(true);
		Assert.True(focused != null, "no text box has the focus");
		// 0x100 is WM_KEYDOWN, 0x102 WM_CHAR and 0x101 WM_KEYUP.
		Deliver(focused, 0x100, code);
		if (c != 0) { Deliver(focused, 0x102, c); }
		if (!focused.IsDisposed) { Deliver(focused, 0x101, code); }	// unless the key ended the program
	}

	// Hands the control a message of the window system.
	public static void Deliver(Control control, int msg, int wParam) {
		Message m = Message.Create(control.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
		// Calling WndProc directly handles the message before Deliver returns, without going
		// through the message queue.
		control.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { m });
	}

	public TextBox TextBox(bool focused = false) {
		foreach (string name in new[] { "__io_first", "__io_second" }) {
			TextBox box = (TextBox)Game.htControls[name];
			if (box != null && box.Visible && box.Enabled && (!focused || box.Focused)) { return box; }
		}
		return null;
	}

	// The text of the text box in use, once it shows this.
	public Player Shows(string text) { return Then(() => TextBox() != null && TextBox().Text.Replace("\r", "").Contains(text.Replace("\r", ""))); }

	public string Var(string name) { return Value<string>("var__main_" + name); }
	public T Value<T>(string field) { return (T)typeof(Dbasic.b4p).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game); }

	// From the start to the level menu: speech and directions answered No.
	public static Player ToMenu(bool speech = false) {
		Player p = new Player();
		p.Answer("speech", speech ? DialogResult.Yes : DialogResult.No);
		p.Answer("Welcome", DialogResult.No);
		return p.Shows("4. Insane-  10*10");
	}

	// From the start to the running clock of a board of this level.
	public static Player ToBoard(string level) {
		return ToMenu().Type(level).Shows("What is your name?").Type("Ada\r").Shows("press spacebar").Type(" ");
	}

	// Walks from the current square to this one and turns its card.
	public Player Turn(Func<int> to) {
		return Do(() => {
			// Rows are the tens and columns the units: from 0 to 23 takes two Downs, then three
			// Rights.
			int square = to(), now = int.Parse(Var("square"));
			for (int i = now / 10; i < square / 10; i++) { Press(Keys.Down); }
			for (int i = now / 10; i > square / 10; i--) { Press(Keys.Up); }
			for (int i = now % 10; i < square % 10; i++) { Press(Keys.Right); }
			for (int i = now % 10; i > square % 10; i--) { Press(Keys.Left); }
			Assert.Equal(square.ToString(), Var("square"));
			Press(Keys.Enter);
		});
	}

	// Turns both cards of every pair on the board, the pairs read from the board.
	public Player MatchAll() {
		return Do(() => {
			string[] board = Value<string[]>("var__main_board");
			int measure = int.Parse(Var("measure"));
			List<int> squares = new List<int>();
			for (int r = 0; r < measure; r++) { for (int c = 0; c < measure; c++) { squares.Add(r * 10 + c); } }
			// Sorting by card number puts the two squares of each pair next to each other.
			squares.Sort((a, b) => int.Parse(board[a]).CompareTo(int.Parse(board[b])));
			// This step is already off the list, so the turns go in ahead of the steps queued
			// after MatchAll.
			List<Func<bool>> rest = new List<Func<bool>>(steps);
			steps.Clear();
			foreach (int s in squares) { Turn(() => s); }
			steps.AddRange(rest);
		});
	}

	// Plays the steps; the program ends by its own steps, else it is closed after the time given.
	public void Play(int seconds = 60) {
		System.Threading.Thread thread = new System.Threading.Thread(() => {
			DateTime end = DateTime.Now.AddSeconds(seconds);
			Timer timer = new Timer { Interval = 100 };
			Control runner = new Control();
			// Reading Handle creates the window on this thread, which BeginInvoke needs.
			IntPtr handle = runner.Handle;
			bool posted = false;
			// Mono ticks no timer while its Tick runs: the steps run from the message loop instead,
			// so that the ticks inside a box that a step opens take the steps after it.
			timer.Tick += (s, e) => {
				// At most one Run waits in the queue at a time.
				if (posted) { return; }
				posted = true;
				runner.BeginInvoke((Action)(() => { posted = false; Run(end); }));
			};
			timer.Start();
			// Returns only when the game's message loop has ended.
			new Dbasic.b4p(new string[0]);
			timer.Dispose();
			runner.Dispose();
		});
		thread.SetApartmentState(System.Threading.ApartmentState.STA);
		// A background thread does not keep the test process alive if the game never ends.
		thread.IsBackground = true;
		thread.Start();
		// Thirty seconds past the deadline leave Run time to close the boxes and the form.
		Assert.True(thread.Join((seconds + 30) * 1000), "the program did not end; " + Failure);
		Assert.True(Failure == null, Failure);
		Assert.Empty(steps);
	}

	// A step is taken off before it runs, and put back while it waits.
	void Run(DateTime end) {
		if (Game == null) {
			// The game is taken from the thread's "b4p" slot, because its constructor has not
			// returned yet.
			Game = (Dbasic.b4p)System.Threading.Thread.GetData(System.Threading.Thread.GetNamedDataSlot("b4p"));
			DisplayedPath = Game.b4pdir + "\\displayed.txt";
		}
		try {
			while (steps.Count > 0 && Failure == null) {
				Func<bool> next = steps[0];
				steps.RemoveAt(0);
				step++;
				// A step that is not done goes back to the front and the count drops, so a timeout
				// names that step.
				if (!next()) { steps.Insert(0, next); step--; break; }
			}
		} catch (Exception ex) {
			// Exceptions from WndProc called by reflection arrive wrapped, so the inner message is
			// the one reported.
			Failure = "step " + step + ": " + (ex.InnerException ?? ex).Message;
		}
		if (Failure == null && DateTime.Now > end) { Failure = "timed out at step " + step; }
		if (Failure != null) {
			// Every open box is answered No, so the game gets past it and can close.
			foreach (Form f in Application.OpenForms) { if (f.Modal) { f.DialogResult = DialogResult.No; } }
			if (Game.mainForm != null) { Game.mainForm.Close(); }
		}
	}
}
