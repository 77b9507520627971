// Stand-in for the ControlEvents library: raises GotFocus when the wrapped control (the form) gets the focus.
namespace ControlEvents{
public class ControlEvents { 
	public event System.EventHandler GotFocus;
	public ControlEvents(System.Windows.Forms.Control control) { 
		control.GotFocus+=OnGotFocus;
		if(control is System.Windows.Forms.Form) { ((System.Windows.Forms.Form)control).Activated+=OnGotFocus; }
	}
	void OnGotFocus(object sender,System.EventArgs e) { 
		if(GotFocus!=null) { GotFocus(this,e); }
	}
}
}
