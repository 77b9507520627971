// Stand-in for the HardKeys library, which reports the device's hardware keys: here the form's arrow keys and Enter.
// The three flags of the device library have no meaning on the desktop.
namespace System{
public class HardKeys : System.IDisposable { 
	System.Windows.Forms.Form form;
	public int KeyPressed;
	public int KeyUp=(int)System.Windows.Forms.Keys.Up;
	public int KeyDown=(int)System.Windows.Forms.Keys.Down;
	public int KeyLeft=(int)System.Windows.Forms.Keys.Left;
	public int KeyRight=(int)System.Windows.Forms.Keys.Right;
	public int KeyEnter=(int)System.Windows.Forms.Keys.Enter;
	public event System.EventHandler HardKeyPressed;
	public HardKeys(System.Windows.Forms.Form form,bool flag1,bool flag2,bool flag3) { 
		this.form=form;
		form.KeyPreview=true;
		form.KeyDown+=OnKeyDown;
	}
	void OnKeyDown(object sender,System.Windows.Forms.KeyEventArgs e) { 
		int key=(int)e.KeyCode;
		if(key!=KeyUp && key!=KeyDown && key!=KeyLeft && key!=KeyRight && key!=KeyEnter) { return; }
		e.Handled=e.SuppressKeyPress=true;
		KeyPressed=key;
		if(HardKeyPressed!=null) { HardKeyPressed(this,System.EventArgs.Empty); }
	}
	public void Dispose() { 
		form.KeyDown-=OnKeyDown;
	}
}
}
