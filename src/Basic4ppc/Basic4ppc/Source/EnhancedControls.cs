/*
 * Wraps Windows Forms controls so that each carries a program name and reaches program subs held
 * in b4p.htSubs. Subs are found by the name "name_event", with the event name in lower case, and
 * reached through CEnhancedObject.CallSub, which sets b4p.sender first. Forms, timers, text boxes
 * and menus call AddEvents after their name is set. The first form shown becomes b4p.mainForm, and
 * closing it ends the program.
 */
namespace Dbasic.EnhancedControls{
public class CEnhancedObject { 
	b4p b4p;
	public System.Collections.Hashtable htShemotAzamim=new System.Collections.Hashtable();
	public CEnhancedObject(b4p b4p) { this.b4p=b4p; }
	public object GetControlStringOrRef(string module,string name) { 
		// Adds a second underscore to the result of FixRuntimeControlName, so "go" in module "io"
		// looks up "__io_go".
		return b4p.htControls["_" + Dbasic.Other.FixRuntimeControlName(name,module).ToLower(b4p.cul)];
	}
	public void CallSub(string name,string subName) { 
		// Set before the call so the sub can read which object raised the event.
		b4p.sender=name;
		((b4p.del0)b4p.htSubs[subName.ToLower(b4p.cul)])();
	}
	public void AddEventsForUnknownControls(object o,string name) { 
		foreach(System.Reflection.EventInfo ev in o.GetType().GetEvents()) { 
			// Only the event name is lower-cased, so a timer "t1" with event Tick looks for
			// "t1_tick".
			string subName=name + "_" + ev.Name.ToLower(b4p.cul);
			if(b4p.htSubs.Contains(subName)) { AddRunTimeEvent(o,name,ev.Name,subName); }
		}
	}
	public void AddRunTimeEvent(object o,string name,string eventName,string subName) { 
		System.Reflection.EventInfo ev=o.GetType().GetEvent(eventName,System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
		System.EventHandler h=delegate(object sender,System.EventArgs e) { CallSub(name,subName); };
		// Rebinds the anonymous handler to the event's own delegate type, so events typed other
		// than EventHandler can be hooked too.
		ev.AddEventHandler(o,System.Delegate.CreateDelegate(ev.EventHandlerType,h.Target,h.Method));
	}
	// Hooked straight onto a library's event: calls the sub named after the sender and the event that it has a sub for.
	public void MetapelEruim(object sender,System.EventArgs e) { 
		string name=(string)htShemotAzamim[sender];
		foreach(System.Reflection.EventInfo ev in sender.GetType().GetEvents()) { 
			// CallSub lower-cases the sub name itself, and only the first event with a sub is
			// called.
			if(b4p.htSubs.Contains(name + "_" + ev.Name.ToLower(b4p.cul))) { CallSub(name,name + "_" + ev.Name); return; }
		}
	}
}
public class CEnhancedForm : System.Windows.Forms.Form { 
	b4p b4p;
	public string name;
	public System.Drawing.Graphics graphics;
	public CEnhancedForm(b4p b4p) { 
		this.b4p=b4p;
		StartPosition=System.Windows.Forms.FormStartPosition.Manual;
		Bounds=System.Windows.Forms.Screen.PrimaryScreen.Bounds;
		// The background bitmap keeps the screen size taken here and backs graphics for drawing.
		BackgroundImage=new System.Drawing.Bitmap(Width,Height);
		graphics=System.Drawing.Graphics.FromImage(BackgroundImage);
	}
	public void AddEvents() { 
		if(b4p.htSubs.Contains(name + "_close")) { b4p.CEnhancedObject.AddRunTimeEvent(this,name,"Closing",name + "_close"); }
	}
	public void show() { 
		// Only the first form shown becomes the main form.
		if(b4p.mainForm==null) { b4p.mainForm=this; }
		b4p.shownForm=this;
		Show();
	}
	protected override void OnClosed(System.EventArgs e) { 
		base.OnClosed(e);
		if(this==b4p.mainForm) { b4p.CloseProgram(); }
	}
}
public class CEnhancedTimer : System.Windows.Forms.Timer { 
	b4p b4p;
	public string name;
	public CEnhancedTimer(b4p b4p) { this.b4p=b4p; }
	public void AddEvents() { b4p.CEnhancedObject.AddEventsForUnknownControls(this,name); }
}
public class CEnhancedTextBox : System.Windows.Forms.TextBox, IEnhancedControl { 
	b4p b4p;
	public string name;
	// Set by a sub while a key press is handled, to swallow that key.
	public bool handled;
	public CEnhancedTextBox(b4p b4p) { this.b4p=b4p; }
	public bool multiline { 
		get { return Multiline; }
		set { Multiline=value; }
	}
	public void AddEvents() { b4p.CEnhancedObject.AddEventsForUnknownControls(this,name); }
	public void AddRunTimeEvent(string eventName,string subName) { 
		KeyPress+=delegate(object sender,System.Windows.Forms.KeyPressEventArgs e) { 
			// Reset on each key so a value from an earlier key is not reused.
			handled=false;
			b4p.sender=name;
			((b4p.del1)b4p.htSubs[subName.ToLower(b4p.cul)])(e.KeyChar.ToString());
			e.Handled=handled;
		};
	}
}
public class CEnhancedLabel : System.Windows.Forms.Label { 
	public string name;
	public bool MyEnabled;
	public CEnhancedLabel(b4p b4p) { }
}
public class CEnhancedMenu : System.Windows.Forms.MenuItem { 
	b4p b4p;
	public string name;
	public CEnhancedMenu(b4p b4p) { this.b4p=b4p; }
	public void AddToObject(string formName) { 
		System.Windows.Forms.Form form=(System.Windows.Forms.Form)b4p.htControls[formName];
		// The main menu is made when the first menu is added to the form.
		if(form.Menu==null) { form.Menu=new System.Windows.Forms.MainMenu(); }
		form.Menu.MenuItems.Add(this);
	}
	public void AddEvents() { b4p.CEnhancedObject.AddEventsForUnknownControls(this,name); }
}
}
