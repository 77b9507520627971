/*
 * Walks from the speech and directions questions to the level menu, then closes the game through
 * its Close menu item. It checks the welcome text, the program folder, the cPPC flag, and that the
 * display log is removed on closing.
 */
using System.Windows.Forms;
using Xunit;

public class StartTests {
	[Fact]
	public void StartsAtTheLevelMenuAndCloses() {
		Player p = new Player();
		string welcome = null;
		p.Answer("speech", DialogResult.No)
			.Then(() => p.Game.mainForm != null && p.Game.mainForm.Visible && p.Game.mainForm.Text == "Blind Gameware Memory")
			.Answer("Welcome", DialogResult.No, text => welcome = text)
			.Shows("Please select what level you want to play.\r\n1. easy-4*4 \r\n2. Moderate- 6*6\r\n3. Hard- 8*8\r\n4. Insane-  10*10")
			.Do(() => {
				Assert.NotNull(p.TextBox(true));
				Assert.True(System.IO.File.Exists(p.DisplayedPath));
				((MenuItem)p.Game.htControls["__io_close"]).PerformClick();
			});
		p.Play();
		Assert.Equal("Welcome to Blind Gameware Memory Tester. Would you like directions?", welcome);
		// b4pdir must be the folder of the assembly that holds b4p.
		Assert.Equal(System.IO.Path.GetDirectoryName(new System.Uri(typeof(Dbasic.b4p).Assembly.CodeBase).LocalPath), p.Game.b4pdir);
		Assert.Equal("false", Dbasic.b4p.cPPC);
		Assert.False(System.IO.File.Exists(p.DisplayedPath));
	}
}
