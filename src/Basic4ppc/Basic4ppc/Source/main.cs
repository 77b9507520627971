/*
 * Runs a sound-based memory game as a Windows Forms program. Startup builds a table of named
 * delegates, controls and game state. Steps then chain from one to the next, and keyboard input on
 * two alternating text boxes is sent by name to the next step. Every value is held as a string and
 * converted with the en-US culture on each use. Shared state lives in htControls (controls,
 * timers, collections), htSubs (callable steps), htStreams (open log writers) and the var__
 * fields. Control arrives through typed keys in __io_mykey, hardware key presses in
 * __main_hk_hardkeypressed and two timers; each step catches its own exceptions and reports them
 * through ShowError.
 */
namespace Dbasic{
public class b4p{ 

/// <summary>
/// A single en-US culture, created with user overrides off, so every double.Parse and ToString in
/// this class reads and writes "." as the decimal separator whatever the device settings are.
/// </summary>
public static System.Globalization.CultureInfo cul=new System.Globalization.CultureInfo("en-US",false);
/// <summary>
/// Delegate shapes for registered steps, one per argument count. __io_mykey, __io_go_tick and
/// __io_nextsub cast htSubs entries to del0 or del1, so a step must be registered with the type
/// that matches its parameter list or the cast throws.
/// </summary>
public delegate string del0();
public delegate string del1(string a);
public delegate string del2(string a, string b);
public delegate string del3(string a, string b, string c);
public System.Drawing.Color transColor=System.Drawing.Color.Violet;
public System.Drawing.SolidBrush foreBrush=new System.Drawing.SolidBrush(System.Drawing.Color.Violet);
public const double fixX=1;
public const double fixY=1;
/// <summary>
/// Maps generated step names to their delegates. It is filled once in initialize and read whenever
/// input or a timer has to call a step chosen at run time.
/// </summary>
public System.Collections.Hashtable htSubs=new System.Collections.Hashtable();
/// <summary>
/// Name-keyed store for runtime objects: forms, text boxes, labels, timers, the speaker,
/// collections and the text buffer. Names are lowercased with cul before they are inserted, and
/// lookups use the lowercased literal. A key that does not match yields null, and the code fails
/// where that value is first used.
/// </summary>
public CHtControls htControls=new CHtControls();
public Dbasic.EnhancedControls.CEnhancedForm mainForm;
public Dbasic.EnhancedControls.CEnhancedForm shownForm;
public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
public System.Collections.CaseInsensitiveComparer caseNotCompare;
public System.Collections.Comparer caseCompare;
public CCompareNumbers numbersCompare;
public static bool autoScale=false;
public static double scaleX=1;
public static double scaleY=1;
public System.Text.ASCIIEncoding ae=new System.Text.ASCIIEncoding();
/// <summary>
/// Set once the program starts shutting down. ShowError checks it, so a failure raised during
/// shutdown returns at once without another dialog.
/// </summary>
public bool quitFlag=false;
Other Other;
/// <summary>
/// Name of the control whose event is being handled. __io_mykey uses it as the htControls key for
/// the text box that received the key, so it must hold that name when the step runs.
/// </summary>
public string sender="";
/// <summary>
/// Open writers by name. Each writer in this class is added, written once, closed and removed
/// within the same step. The key must be absent when a step adds it, because Hashtable.Add rejects
/// duplicates.
/// </summary>
public System.Collections.Hashtable htStreams=new System.Collections.Hashtable();
object[] localVars;
public string dateFormat="MM/dd/yyyy";
public string timeFormat="HH:mm";
/// <summary>
/// Directory that holds the program and its wav files. The constructor sets it, and it is the base
/// for every sound and log path.
/// </summary>
public string b4pdir;
/// <summary>
/// Holds "true" or "false" as text. The constructor sets "false" only when the code base path
/// carried a file: prefix and the platform is not WinCE. The io steps branch on it to choose the
/// timer-driven display path.
/// </summary>
public static string cPPC;
public System.Threading.Thread tdRunning;
public System.Exception lastError;

/// <summary>
/// Binds a step name to an event of a stored object. Objects that implement IEnhancedControl
/// register the event themselves; anything else goes through CEnhancedObject together with its
/// name. _globals uses this to send keypress on both input boxes to the key step.
/// </summary>
void AddRuntimeEvent(string name,string eventName,string subName){ 
	if(htControls[name] is IEnhancedControl) { 
		((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName); 
	} else { 
		CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName); 
	}
}

/// <summary>
/// String equality that also treats "" and "0" as equal in either order, so an unset value compares
/// like zero. Example: CompareEqual("","0") and CompareEqual("0","") are true, while
/// CompareEqual("0","00") is false because nothing is parsed as a number.
/// </summary>
public bool CompareEqual(string lSide,string rSide) { 
	if((lSide=="" && rSide=="0") || (lSide=="0" && rSide=="")) { return true; } 
	return lSide==rSide;
} 
/// <summary>
/// One-sided form: only an empty left side matches a right side of "0". Because of this, an
/// unfilled board slot, read as null ?? "", counts as an already matched square when Enter is
/// pressed.
/// </summary>
public bool LCompareEqual(string lSide,string rSide) { 
	if(lSide=="" && rSide=="0") { return true; } 
	return lSide==rSide;
} 
/// <summary>
/// Mirror of LCompareEqual: only a left side of "0" matches an empty right side.
/// </summary>
public bool RCompareEqual(string lSide,string rSide) { 
	if(lSide=="0" && rSide=="") { return true; } 
	return lSide==rSide;
} 
/// <summary>
/// Reports an exception from a step and asks whether to continue. It returns true when the program
/// should stop (it is already quitting, or the user chose No) and false to carry on. While the
/// dialog is open it disables every enabled timer in htControls. On Continue it re-enables only
/// those timers, so timers that were already off stay off.
/// </summary>
public bool ShowError(System.Exception ex,string subName){ 
	// Clears any wait cursor the failed step left behind before the dialog appears.
	System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
	// During shutdown no dialog is shown and the error is treated as fatal.
	if(quitFlag) { return true; }
	System.Collections.ArrayList alTimers=new System.Collections.ArrayList();
	foreach(System.Collections.DictionaryEntry de in htControls) { 
		object o=de.Value;
		if(o is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)o).Enabled) { 
			((System.Windows.Forms.Timer)o).Enabled=false;
			alTimers.Add(o);
		}
	}
	if(System.Windows.Forms.MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?",
		"Basic4ppc",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Hand,
		System.Windows.Forms.MessageBoxDefaultButton.Button1)==System.Windows.Forms.DialogResult.No){ 
		// quitFlag is set before the form closes, so errors raised while it closes take the silent
		// early return above.
		quitFlag=true;
		if(mainForm != null) { 
			mainForm.Close();
		}
		return true;	// Error was critical, and user wants to stop program
	} else { 
		// If return is false, that means error should not go critical, and return to VM
		// So first, enable timers again
		foreach(System.Windows.Forms.Timer t in alTimers) { 
			t.Enabled=true;
		}
		return false;
	}
}
/// <summary>
/// Entry point. All startup work and the message loop run inside the constructor, so the object is
/// not kept.
/// </summary>
private static void Main(string[] args){ 
	new b4p(args);
}
/// <summary>
/// Tears down runtime state. It marks the program as quitting, clears shownForm and htShemotAzamim,
/// and closes and forgets open streams. Then, for each stored object, it closes forms other than
/// mainForm, stops timers and disposes anything disposable. Dispose errors are ignored so that one
/// failing object does not stop the rest. Setting quitFlag first keeps ShowError silent while this
/// runs.
/// </summary>
public void CloseProgram() { 
	quitFlag=true;
	shownForm=null;
	if(CEnhancedObject.htShemotAzamim!=null) {
		CEnhancedObject.htShemotAzamim.Clear();
	}
	foreach(System.Collections.DictionaryEntry de in htStreams) {
		((IStream)de.Value).Close();
	}
	htStreams.Clear();
	foreach(System.Collections.DictionaryEntry de in htControls) { 
		object o=de.Value;
		// mainForm is not closed here, but it still reaches the Dispose call below like every
		// other entry.
		if(o is Dbasic.EnhancedControls.CEnhancedForm && o != mainForm) { 
			((Dbasic.EnhancedControls.CEnhancedForm)o).Close();
		} else if(o is System.Windows.Forms.Timer) { 
			((System.Windows.Forms.Timer)o).Enabled=false;
		}
		try { 
			if(o != null && o is System.IDisposable) { ((System.IDisposable)o).Dispose(); }
		} catch {  }
	}
	htControls.Clear();
	System.GC.Collect();
	System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
}
/// <summary>
/// Builds the runtime and runs the program in this order: helpers, base directory and platform
/// flag, thread data slots, step table and form (initialize), global state and io controls
/// (_globals), then the start step. The order matters: _globals adds controls to __io_form1, which
/// initialize creates, and the start step prints through the buffer that _globals creates.
/// </summary>
public b4p(string[] args){ 
	 
	 try { 
		CEnhancedObject=new Dbasic.EnhancedControls.CEnhancedObject(this);
		Other=new Other(this);
		// CodeBase is a URI-style string, so the directory may still carry a file: prefix; the
		// lines below remove it.
		b4pdir=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
		cPPC="true";
		b4pdir=b4pdir.Replace("file:/","file:\\/");	// Mono on Linux gives "file:/dir"
		// Example: "file:/home/u/app" becomes file:\/home/u/app after the Replace above. It
		// matches the prefix here, and removing its first 6 characters leaves "/home/u/app".
		if(b4pdir.StartsWith("file:\\")) { 
			b4pdir=b4pdir.Remove(0,6);
			// Only the prefixed case can turn cPPC off; a path without the prefix keeps "true" on
			// any platform.
			if(System.Environment.OSVersion.Platform!=System.PlatformID.WinCE) { 
				cPPC="false";
			}
		}
		// Publishes settings in named thread data slots for other code on this thread. bool.Parse
		// needs cPPC to hold true or false, as set above.
		System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("cPPC"),bool.Parse(cPPC));
		System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("optimized"),true);
		System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("b4p"),this);
		System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("version"),6.9);
		tdRunning=System.Threading.Thread.CurrentThread;
		var__main_args = args;
		initialize();
		_globals(); 
		__main_app_start(); 
		// The message loop starts only if a step has set shownForm by the time the start step
		// returns. Otherwise the constructor returns without running one.
		if(shownForm!=null) { 
			 System.Windows.Forms.Application.Run(shownForm);
		}
	 } catch(System.Exception e) { 
		System.Windows.Forms.MessageBox.Show("Error loading program.\n" + e.Message,
			"Basic4ppc",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand,
			System.Windows.Forms.MessageBoxDefaultButton.Button1);
	 }
}
/// <summary>
/// Sets every game and io variable to its starting string and builds the io controls. These are a
/// disabled go timer, two overlapping text boxes and two overlapping labels on __io_form1, all
/// hidden and disabled, plus their keypress wiring, the focus wrapper for the form and the text
/// buffer. Having two controls of each kind lets the io steps show one while the other is hidden.
/// </summary>
private string _globals(){ 
			// Board slots are keyed as row*10+column, both zero-based, so 100 slots cover the
			// largest 10*10 level, whose bottom-right square is 9*10+9 = 99. Slots outside the
			// chosen level stay null.
			var__main_board=new string[100];
			var__main_measure="0";
			var__main_square="0";
			// The cursor starts at row 1, column 1, which is board index 0. Row and column are
			// one-based, while square is zero-based.
			var__main_row="1";
			var__main_column="1";
			var__main_name="";
			var__main_minutes="0";
			var__main_seconds="0";
			var__main_sound1="0";
			var__main_sound2="0";
			var__main_location1="0";
			var__main_location2="0";
			var__main_matches="0";
			var__main_turns="0";
			// flip says which card of the current turn comes next: "1" for the first sound, "2"
			// for the second.
			var__main_flip="1";
			var__io_ioversion="1.2";
			var__io_alreadyformatted="false";
			var__io_ss="0";
			var__io_seing="0";
			var__io_ip="false";
			var__io_ws="false";
			var__io_ov="0";
			var__io_os="0";
			var__io_dr="false";
			var__io_lastsub="";
			var__io_ls="false";
			var__io_input="false";
			var__io_cls="";
			var__io_cls1="";
			// k is the input mode read by __io_mykey: "0" waits for the first key of a line, "1"
			// is inside a line and "2" waits for a single character. lk counts the characters
			// typed in the current line.
			var__io_k="0";
			var__io_lk="0";
		Dbasic.EnhancedControls.CEnhancedTimer t=new Dbasic.EnhancedControls.CEnhancedTimer(this);
		// The name goes through FixRuntimeControlName, is lowercased and gets a "_" prefix.
		// Literal keys used elsewhere, such as "__io_go", must equal the result.
		t.name="_" + Dbasic.Other.FixRuntimeControlName("go","io").ToLower(cul);
		t.Enabled=false;
		// Remove runs before Add because Hashtable.Add throws on an existing key. Remove on a
		// missing key does nothing, so this also works on the first run.
		htControls.Remove(t.name);
		htControls.Add(t.name,t);
		t.AddEvents();
			// Input filters: while a flag is "true", __io_mykey lets that class of key through;
			// any other value blocks it.
			var__io_numbers="true";
			var__io_punctuation="true";
			var__io_controlchars="true";
			var__io_letters="true";
			// When speech and spch are both "true", __io_mykey swallows the first key of a
			// single-character prompt. __io_wantspeech can turn speech off.
			var__io_speech="true";
			var__io_spch="true";
			var__io_lastext="";
		 string par1="_io_form1".ToLower(cul);
		Dbasic.EnhancedControls.CEnhancedTextBox t1=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
		t1.name="_" + Dbasic.Other.FixRuntimeControlName("first","io").ToLower(cul);
		t1.Left=40;
		t1.Top=40;
		t1.Width=300;
		t1.Height=100;
		t1.Text="";
		t1.BackColor=System.Drawing.Color.FromArgb(255,255,255);
		t1.ForeColor=System.Drawing.Color.Black;
		((System.Windows.Forms.Control)htControls["_" + par1]).Controls.Add(t1);
		htControls.Remove(t1.name);
		htControls.Add(t1.name,t1);
		t1.AddEvents();
		 string par2="_io_form1".ToLower(cul);
		Dbasic.EnhancedControls.CEnhancedTextBox t2=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
		t2.name="_" + Dbasic.Other.FixRuntimeControlName("second","io").ToLower(cul);
		t2.Left=40;
		t2.Top=40;
		t2.Width=300;
		t2.Height=100;
		t2.Text="";
		t2.BackColor=System.Drawing.Color.FromArgb(255,255,255);
		t2.ForeColor=System.Drawing.Color.Black;
		((System.Windows.Forms.Control)htControls["_" + par2]).Controls.Add(t2);
		htControls.Remove(t2.name);
		htControls.Add(t2.name,t2);
		t2.AddEvents();
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).multiline=bool.Parse("true".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).multiline=bool.Parse("true".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("false".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("false".ToLower(cul));
		 // The two status labels share one position, and __io_displaystatus switches between them.
		 string par3="_io_form1".ToLower(cul);
		Dbasic.EnhancedControls.CEnhancedLabel t3=new Dbasic.EnhancedControls.CEnhancedLabel(this);
		t3.name="_" + Dbasic.Other.FixRuntimeControlName("label1","io").ToLower(cul);
		t3.Left=40;
		t3.Top=105;
		t3.Width=300;
		t3.Height=100;
		t3.Text="";
		t3.BackColor=System.Drawing.Color.FromArgb(-2830136);
		t3.ForeColor=System.Drawing.Color.Black;
		((System.Windows.Forms.Control)htControls["_" + par3]).Controls.Add(t3);
		htControls.Remove(t3.name);
		htControls.Add(t3.name,t3);
		 string par4="_io_form1".ToLower(cul);
		Dbasic.EnhancedControls.CEnhancedLabel t4=new Dbasic.EnhancedControls.CEnhancedLabel(this);
		t4.name="_" + Dbasic.Other.FixRuntimeControlName("label2","io").ToLower(cul);
		t4.Left=40;
		t4.Top=105;
		t4.Width=300;
		t4.Height=100;
		t4.Text="";
		t4.BackColor=System.Drawing.Color.FromArgb(-2830136);
		t4.ForeColor=System.Drawing.Color.Black;
		((System.Windows.Forms.Control)htControls["_" + par4]).Controls.Add(t4);
		htControls.Remove(t4.name);
		htControls.Add(t4.name,t4);
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Visible=bool.Parse("false".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Visible=bool.Parse("false".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("false".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("false".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled=bool.Parse("false".ToLower(cul)); ((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Refresh();
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).MyEnabled=bool.Parse("false".ToLower(cul)); ((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Refresh();
		// Both input boxes send keypress to the same key step, so __io_mykey relies on sender to
		// know which box received the key.
		AddRuntimeEvent("_" + Dbasic.Other.FixRuntimeControlName("first","io"),"keypress","_" + Dbasic.Other.FixRuntimeControlName("mykey","io"));
		AddRuntimeEvent("_" + Dbasic.Other.FixRuntimeControlName("second","io"),"keypress","_" + Dbasic.Other.FixRuntimeControlName("mykey","io"));
		// The old wrapper's htShemotAzamim entry is removed before a new wrapper replaces it.
		if(htControls["__io_thisform"]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls["__io_thisform"]);
		}
		// Wraps form1 to receive its GotFocus event, which is routed to
		// CEnhancedObject.MetapelEruim.
		__io_thisform=new ControlEvents.ControlEvents((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("io","form1"));
		htControls["__io_thisform"]=__io_thisform;
		CEnhancedObject.htShemotAzamim[__io_thisform]="__io_thisform";
		__io_thisform.GotFocus  += new System.EventHandler(CEnhancedObject.MetapelEruim);
		 // Deletes the previous log so that displayed.txt holds only text written during this run.
		 // Every print and every accepted answer is appended to it.
		 System.IO.File.Delete(System.IO.Path.Combine(b4pdir,b4pdir + "\\displayed.txt"));
			{
		// __io_sb collects printed lines until an input step moves its text into the visible box.
		// 4096 is passed to its constructor.
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new StringsEx.StringBuilder(4096);
		CEnhancedObject.htShemotAzamim[((StringsEx.StringBuilder)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((StringsEx.StringBuilder)htControls[name]),name);
			}
		return "";
		} 
/// <summary>
/// Start step. It creates the game's timer (disabled until startgame), the list of board indices
/// and the stack of sound ids, then opens the speaker. It asks about speech, shows the form and
/// plays the opening sound. After blocking the calling thread for a fixed time, it hands over to
/// the intro.
/// </summary>
private string __main_app_start(){ 
		try{
		Dbasic.EnhancedControls.CEnhancedTimer t=new Dbasic.EnhancedControls.CEnhancedTimer(this);
		t.name="_" + Dbasic.Other.FixRuntimeControlName("timer1","main").ToLower(cul);
		t.Enabled=false;
		htControls.Remove(t.name);
		htControls.Add(t.name,t);
		t.AddEvents();
		// numbers and sounds are stored in htControls under generated names. populatearraylist and
		// randomizearray reach them through the literal keys "__main_numbers" and "__main_sounds".
		System.Collections.ArrayList t1=new System.Collections.ArrayList();
		 string name="_" + Dbasic.Other.FixRuntimeControlName("numbers","main").ToLower(cul);
		htControls.Remove(name);
		htControls.Add(name,t1);
		System.Collections.Stack t2=new System.Collections.Stack();
		 string name1="_" + Dbasic.Other.FixRuntimeControlName("sounds","main").ToLower(cul);
		htControls.Remove(name1);
		htControls.Add(name1,t2);
		if(htControls["__main_speaker"]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls["__main_speaker"]);
		}
		__main_speaker=new hssNET.Speaker();
		htControls["__main_speaker"]=__main_speaker;
		CEnhancedObject.htShemotAzamim[__main_speaker]="__main_speaker";
		__main_speaker.open(44100,16,bool.Parse("true".ToLower(cul)), 0,16);
		__io_wantspeech();
		__io_show("Blind Gameware Memory","Blind Gameware memory");
		Other.Sound(System.IO.Path.Combine(b4pdir,"slate.wav"));
		// Thread.Sleep blocks this thread for 10 000 ms, and the form does not repaint or respond
		// during that time.
		System.Threading.Thread.Sleep(10000);
		__main_intro();
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_app_start");
		}
		return "";
		} 
		private ControlEvents.ControlEvents __io_thisform;
/// <summary>
/// Moves the board cursor with the arrow keys and reveals the square under it on Enter. Row and
/// column stay within 1..measure; a blocked move plays bloop.wav and changes nothing. square
/// follows the cursor as (row-1)*10+(column-1), so vertical moves change it by 10 and horizontal
/// moves by 1. Example on a 4*4 board at row 2, column 3 (square 12): Down gives row 3 and square
/// 22, Right then gives column 4 and square 23, and another Right only plays bloop.
/// </summary>
private string __main_hk_hardkeypressed(){ 
		try{
		 // Each key is tested in its own if block by comparing the string forms of the pressed key
		 // and the KeyUp value.
		 if(((System.HardKeys)htControls["__main_hk"]).KeyPressed.ToString(cul)==((System.HardKeys)htControls["__main_hk"]).KeyUp.ToString(cul)) { 
				if(LCompareEqual(var__main_row,"1")) { 
					Other.Sound(System.IO.Path.Combine(b4pdir,"bloop.wav"));
		} else { 
			var__main_row=((var__main_row==""?0:double.Parse(var__main_row,cul))-1).ToString(cul);
					Other.Sound(System.IO.Path.Combine(b4pdir,"click.wav"));
					var__main_square=((var__main_square==""?0:double.Parse(var__main_square,cul))-10).ToString(cul);
				} 
		} 
		 if(((System.HardKeys)htControls["__main_hk"]).KeyPressed.ToString(cul)==((System.HardKeys)htControls["__main_hk"]).KeyDown.ToString(cul)) { 
				// Compared against measure, so with measure "4" the cursor cannot go below row 4.
				if(CompareEqual(var__main_row,var__main_measure)) { 
					Other.Sound(System.IO.Path.Combine(b4pdir,"bloop.wav"));
		} else { 
			var__main_square=((var__main_square==""?0:double.Parse(var__main_square,cul))+10).ToString(cul);
			var__main_row=((var__main_row==""?0:double.Parse(var__main_row,cul))+1).ToString(cul);
					Other.Sound(System.IO.Path.Combine(b4pdir,"click.wav"));
		} 
		} 
		 if(((System.HardKeys)htControls["__main_hk"]).KeyPressed.ToString(cul)==((System.HardKeys)htControls["__main_hk"]).KeyLeft.ToString(cul)) { 
				if(LCompareEqual(var__main_column,"1")) { 
					Other.Sound(System.IO.Path.Combine(b4pdir,"bloop.wav"));
		} else { 
					Other.Sound(System.IO.Path.Combine(b4pdir,"click.wav"));
			var__main_square=((var__main_square==""?0:double.Parse(var__main_square,cul))-1).ToString(cul);
			var__main_column=((var__main_column==""?0:double.Parse(var__main_column,cul))-1).ToString(cul);
				} 
		} 
		 if(((System.HardKeys)htControls["__main_hk"]).KeyPressed.ToString(cul)==((System.HardKeys)htControls["__main_hk"]).KeyRight.ToString(cul)) { 
				if(CompareEqual(var__main_column,var__main_measure)) { 
					Other.Sound(System.IO.Path.Combine(b4pdir,"bloop.wav"));
		} else { 
					Other.Sound(System.IO.Path.Combine(b4pdir,"click.wav"));
			var__main_square=((var__main_square==""?0:double.Parse(var__main_square,cul))+1).ToString(cul);
			var__main_column=((var__main_column==""?0:double.Parse(var__main_column,cul))+1).ToString(cul);
				} 
		} 
		 if(((System.HardKeys)htControls["__main_hk"]).KeyPressed.ToString(cul)==((System.HardKeys)htControls["__main_hk"]).KeyEnter.ToString(cul)) { 
			// A matched square holds "0", and an unfilled slot reads as null and becomes "", which
			// LCompareEqual also accepts as "0". In either case empty.wav plays and no card is
			// turned.
			if(LCompareEqual(var__main_board[(int)(var__main_square==""?0:double.Parse(var__main_square,cul))] ?? "","0")) { 
				Other.Sound(System.IO.Path.Combine(b4pdir,"empty.wav"));
			return "";
			} 
		// A live square becomes the next card of the current turn.
		__main_soundplay();
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_hk_hardkeypressed");
		}
		return "";
		} 
/// <summary>
/// Asks in a message box whether to give directions. The dialog result is cast to int and compared
/// as text. 6 is DialogResult.Yes, so Yes plays the directions; any other result goes straight to
/// level selection.
/// </summary>
private string __main_intro(){ 
		try{
		string var__main_temp = ((int)System.Windows.Forms.MessageBox.Show("Welcome to Blind Gameware Memory Tester. Would you like directions?","Welcome",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,
		System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
			if(LCompareEqual(var__main_temp,"6")) { 
					__main_directionsdisplay();
		} else { 
					__main_selectlevel();
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_intro");
		}
		return "";
		} 
/// <summary>
/// Callback for a single typed character. y or Y plays the directions, n or N goes to level
/// selection, and any other character goes to whatswrong. whatswrong asks again and sends the next
/// key back here.
/// </summary>
private string __main_directions(string var__main_d){ 
		try{
			if(LCompareEqual(var__main_d,"y") || LCompareEqual(var__main_d,"Y")) { 
		__main_directionsdisplay();
		} else if(LCompareEqual(var__main_d,"n") || LCompareEqual(var__main_d,"N")) { 
		__main_selectlevel();
		} else { 
		__main_whatswrong();
			} 
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_directions");
		}
		return "";
		} 
/// <summary>
/// Prints the explanation and waits for another character, which returns to __main_directions
/// through the "directions" name.
/// </summary>
private string __main_whatswrong(){ 
		try{
		__io_printwithnotime("What seems to be the problem? Let me break it down for you. If you want directions then you press y. If you do not want directions then you press n. It really is that simple. So le's try it again. Do you want directions?");
		__io_inputcharacter("directions");
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_whatswrong");
		}
		return "";
		} 
/// <summary>
/// Loads directions.wav into a new Sound object and plays it through the speaker on a new channel
/// object. It waits until the channel stops before moving on to level selection. Existing objects
/// under the same names are replaced, and their htShemotAzamim entries are removed first.
/// </summary>
private string __main_directionsdisplay(){ 
		try{
			{
		string name="__main_direct";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new hssNET.Sound();
		CEnhancedObject.htShemotAzamim[((hssNET.Sound)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((hssNET.Sound)htControls[name]),name);
			}
		((hssNET.Sound)htControls["__main_direct"]).load(b4pdir + "/directions.wav");
			{
		string name="__main_directchannel";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new hssNET.Channel1();
		CEnhancedObject.htShemotAzamim[((hssNET.Channel1)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((hssNET.Channel1)htControls[name]),name);
			}
		((hssNET.Channel1)htControls["__main_directchannel"]).Value=__main_speaker.channel((int)__main_speaker.playSound(((hssNET.Sound)htControls["__main_direct"]).Value()));
		while(((hssNET.Channel1)htControls["__main_directchannel"]).Playing.ToString(cul).ToLower(cul)=="true") { 	System.Windows.Forms.Application.DoEvents();
		} 
		__main_selectlevel();
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_directionsdisplay");
		}
		return "";
		} 
/// <summary>
/// Prints the four levels and waits for one character, which reaches the level step through the
/// "levelSelection" name.
/// </summary>
private string __main_selectlevel(){ 
		try{
		__io_printwithnotime("Please select what level you want to play.");
		__io_printwithnotime("1. easy-4*4 ");
		__io_printwithnotime("2. Moderate- 6*6");
		__io_printwithnotime("3. Hard- 8*8");
		__io_printwithnotime("4. Insane-  10*10");
		__io_inputcharacter("levelSelection");
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_selectlevel");
		}
		return "";
		} 
/// <summary>
/// Maps the typed digit to the board side length: 1 gives 4, 2 gives 6, 3 gives 8 and 4 gives 10.
/// Any other character leaves measure unchanged. In the first game that value is "0", so no indices
/// are listed, nothing is dealt and play goes on with no live squares.
/// </summary>
private string __main_levelselection(string var__main_l){ 
		try{
			if(LCompareEqual(var__main_l,"1")) { 
			var__main_measure="4";
		}
			if(LCompareEqual(var__main_l,"2")) { 
			var__main_measure="6";
		}
			if(LCompareEqual(var__main_l,"3")) { 
			var__main_measure="8";
		}
			if(LCompareEqual(var__main_l,"4")) { 
			var__main_measure="10";
		}
		__main_populatearraylist();
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_levelselection");
		}
		return "";
		} 
/// <summary>
/// Lists every board index of a measure*measure block, one column at a time. For each column c from
/// 0 to measure-1 it adds c, c+10, c+20 and so on, measure times. Example for "4": 0,10,20,30,
/// 1,11,21,31, 2,12,22,32, 3,13,23,33, sixteen indices in all. The inner loop ends when j equals
/// measure as a string, which works because whole numbers format the same way in both.
/// </summary>
private string __main_populatearraylist(){ 
		try{
			string var__main_j = "";
			string var__main_number = "";
		double var__main_max=(var__main_measure==""?0:double.Parse(var__main_measure,cul))-1;
		for(double var__main_count=0; var__main_count <= var__main_max; var__main_count++) { 
		var__main_j="0";
		var__main_number=var__main_count.ToString(cul);
		while(!CompareEqual(var__main_j,var__main_measure)) { 
	((System.Collections.ArrayList)htControls["__main_numbers"]).Add(var__main_number);
	var__main_number=((var__main_number==""?0:double.Parse(var__main_number,cul))+10).ToString(cul);
	var__main_j=((var__main_j==""?0:double.Parse(var__main_j,cul))+1).ToString(cul);
		}
		} 
		__main_randomizearray();
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_populatearraylist");
		}
		return "";
		} 
/// <summary>
/// Deals the sound ids onto the board in pairs. It pushes each id from 1 to measure*measure/2
/// twice, so pops come out as equal pairs, highest id first. It then takes two random entries from
/// the index list each round, gives both the next two pops, and removes each index as it is used.
/// Example for measure 4: pairs is 8, sixteen ids go on the stack, and eight rounds empty both the
/// list and the stack. The count drops by 2 per round, which needs an even total, and every level's
/// measure*measure is even.
/// </summary>
private string __main_randomizearray(){ 
		try{
		string var__main_counter="0";
		string var__main_pairs=((var__main_measure==""?0:double.Parse(var__main_measure,cul))*(var__main_measure==""?0:double.Parse(var__main_measure,cul))/2).ToString(cul);
		string var__main_n="1";
		// The loop stops when n reaches pairs+1 as text, so with pairs "8" it runs n = 1..8. With
		// pairs "0" it stops at once, because n starts at "1".
		for(; !CompareEqual(var__main_n,((var__main_pairs==""?0:double.Parse(var__main_pairs,cul))+1).ToString(cul));var__main_n=((var__main_n==""?0:double.Parse(var__main_n,cul))+1).ToString(cul)) { 
		((System.Collections.Stack)htControls["__main_sounds"]).Push(var__main_n);
		((System.Collections.Stack)htControls["__main_sounds"]).Push(var__main_n);
		} 
		var__main_counter="0";
		string var__main_indexvalue="0";
		while(!(((System.Collections.ArrayList)htControls["__main_numbers"]).Count.ToString(cul)=="0")) { 
		var__main_counter=this.rnd.Next(0,((System.Collections.ArrayList)htControls["__main_numbers"]).Count).ToString(cul);
		var__main_board[(int)double.Parse(((System.Collections.ArrayList)htControls["__main_numbers"])[(int)(var__main_counter==""?0:double.Parse(var__main_counter,cul))].ToString(),cul)]=(string)((System.Collections.Stack)htControls["__main_sounds"]).Pop();
		((System.Collections.ArrayList)htControls["__main_numbers"]).RemoveAt((int)(var__main_counter==""?0:double.Parse(var__main_counter,cul)));
		// Random.Next excludes its upper bound, so this picks an index from 0 to Count-2 of the
		// shortened list. When one entry is left, Next(0,0) returns 0.
		var__main_indexvalue=this.rnd.Next(0,((System.Collections.ArrayList)htControls["__main_numbers"]).Count-1).ToString(cul);
		var__main_board[(int)double.Parse(((System.Collections.ArrayList)htControls["__main_numbers"])[(int)(var__main_indexvalue==""?0:double.Parse(var__main_indexvalue,cul))].ToString(),cul)]=(string)((System.Collections.Stack)htControls["__main_sounds"]).Pop();
		((System.Collections.ArrayList)htControls["__main_numbers"]).RemoveAt((int)(var__main_indexvalue==""?0:double.Parse(var__main_indexvalue,cul)));
		} 
		__main_playername();
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_randomizearray");
		}
		return "";
		} 
/// <summary>
/// Asks for a name as a full line; Enter sends the typed text to __main_nameset.
/// </summary>
private string __main_playername(){ 
		try{
		__io_printwithnotime("What is your name?");
		__io_inputline("nameSet");
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_playername");
		}
		return "";
		} 
/// <summary>
/// Stores the name, greets the player and waits for one character that decides whether the round
/// starts.
/// </summary>
private string __main_nameset(string var__main_a){ 
		try{
		var__main_name=var__main_a;
		__io_printwithnotime("Welcome " + var__main_name + " If you are ready then press spacebar to start the clock");
		__io_inputcharacter("startGame");
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_nameset");
		}
		return "";
		} 
/// <summary>
/// Starts a round only when the typed character is a space. It resets matches, the clock, flip and
/// the cursor (square 0, row 1, column 1) and restarts the game timer at 1000 ms. It then creates
/// the hardware key object bound to form1 under "__main_hk" and registers its events through
/// AddEventsForUnknownControls. Any other character leaves the round unstarted.
/// </summary>
private string __main_startgame(string var__main_a){ 
		try{
			if(LCompareEqual(var__main_a," ")) { 
			var__main_matches="0";
			var__main_minutes="0";
			var__main_seconds="0";
			var__main_flip="1";
			var__main_square="0";
			var__main_row="1";
			var__main_column="1";
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_timer1"]).Enabled=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_timer1"]).Interval=1000;
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_timer1"]).Enabled=bool.Parse("true".ToLower(cul));
			{
		string name="__main_hk";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new System.HardKeys((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","io.form1"), bool.Parse("true".ToLower(cul)),bool.Parse("false".ToLower(cul)), bool.Parse("true".ToLower(cul)));
		CEnhancedObject.htShemotAzamim[((System.HardKeys)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((System.HardKeys)htControls[name]),name);
			}
		} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_startgame");
		}
		return "";
		} 
/// <summary>
/// Advances the game clock by one second per tick. At "59" seconds, minutes goes up by one and
/// seconds returns to "0". The values are not zero-padded, so 2 minutes 5 seconds appears in
/// gameover as 2:5.
/// </summary>
private string __main_timer1_tick(){ 
		try{
			if(LCompareEqual(var__main_seconds,"59")) { 
		var__main_minutes=((var__main_minutes==""?0:double.Parse(var__main_minutes,cul))+1).ToString(cul);
		var__main_seconds="0";
		} else { 
		var__main_seconds=((var__main_seconds==""?0:double.Parse(var__main_seconds,cul))+1).ToString(cul);
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_timer1_tick");
		}
		return "";
		} 
/// <summary>
/// Turns one card. On flip "1" it remembers the square's id and position, plays &lt;id&gt;.wav and
/// waits for a second card. On flip "2" it does the same for the second card and then compares the
/// two. Example: square 12 holding "3" plays 3.wav from b4pdir.
/// </summary>
private string __main_soundplay(){ 
		try{
			if(LCompareEqual(var__main_flip,"1")) { 
			var__main_sound1=var__main_board[(int)(var__main_square==""?0:double.Parse(var__main_square,cul))] ?? "";
			var__main_location1=var__main_square;
					Other.Sound(System.IO.Path.Combine(b4pdir,var__main_sound1 + ".wav"));
			var__main_flip="2";
		} else if(LCompareEqual(var__main_flip,"2")) { 
			var__main_sound2=var__main_board[(int)(var__main_square==""?0:double.Parse(var__main_square,cul))] ?? "";
			var__main_location2=var__main_square;
					Other.Sound(System.IO.Path.Combine(b4pdir,var__main_sound2 + ".wav"));
		__main_soundmatch();
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_soundplay");
		}
		return "";
		} 
/// <summary>
/// A match needs equal ids on two different squares, so revealing the same square twice is no
/// match. Both matched squares are set to "0", which the Enter handling then treats as empty.
/// </summary>
private string __main_soundmatch(){ 
		try{
			if(CompareEqual(var__main_sound1,var__main_sound2) && !CompareEqual(var__main_location1,var__main_location2)) { 
				var__main_board[(int)(var__main_location1==""?0:double.Parse(var__main_location1,cul))]="0";
				var__main_board[(int)(var__main_location2==""?0:double.Parse(var__main_location2,cul))]="0";
				var__main_matches=((var__main_matches==""?0:double.Parse(var__main_matches,cul))+1).ToString(cul);
		__main_matchmade();
		} else { 
		__main_nomatch();
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_soundmatch");
		}
		return "";
		} 
/// <summary>
/// Plays match.wav and ends the game once matches equals measure*measure/2 (8 on a 4*4 board, 50 on
/// 10*10). Otherwise it counts the turn and resets for the next first card. Both sides are compared
/// as text, which relies on whole numbers formatting the same way.
/// </summary>
private string __main_matchmade(){ 
		try{
					Other.Sound(System.IO.Path.Combine(b4pdir,"match.wav"));
			if(LCompareEqual(var__main_matches,((var__main_measure==""?0:double.Parse(var__main_measure,cul))*(var__main_measure==""?0:double.Parse(var__main_measure,cul))/2).ToString(cul))) { 
		__main_gameover();
		} else { 
			var__main_turns=((var__main_turns==""?0:double.Parse(var__main_turns,cul))+1).ToString(cul);
			var__main_sound1="0";
			var__main_sound2="0";
			var__main_flip="1";
			return "";}
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_matchmade");
		}
		return "";
		} 
/// <summary>
/// Blocks the calling thread for 3000 ms after the second card's sound starts, then plays
/// noMatch.wav, counts the turn and clears both cards. The two squares keep their ids and can still
/// be played.
/// </summary>
private string __main_nomatch(){ 
		try{
		System.Threading.Thread.Sleep(3000);
				Other.Sound(System.IO.Path.Combine(b4pdir,"noMatch.wav"));
			var__main_turns=((var__main_turns==""?0:double.Parse(var__main_turns,cul))+1).ToString(cul);
			var__main_sound1="0";
			var__main_sound2="0";
			var__main_flip="1";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_nomatch");
		}
		return "";
		} 
/// <summary>
/// Ends arrow-key play by removing and disposing the hardware key object, then shows the elapsed
/// time and offers another game. Yes (6) goes back to level selection, which leads to a new deal
/// and a new startgame. Any other answer closes mainForm if it is set, and otherwise tears
/// everything down with CloseProgram.
/// </summary>
private string __main_gameover(){ 
		try{
			if(htControls["__main_hk"] != null) { 
			CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hk"]);
			((System.IDisposable)htControls["__main_hk"]).Dispose();
			htControls.Remove("__main_hk");
			}
		string var__main_endgame=((int)System.Windows.Forms.MessageBox.Show("Congratulations!! You completed the board in " + var__main_minutes + ":" + var__main_seconds + " Would you like to play again?","Game Over",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,
		System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
			if(LCompareEqual(var__main_endgame,"6")) { 
		__main_selectlevel();
		} else { 
		if(mainForm!=null) { 
			mainForm.Close();
		} else { 
			CloseProgram();
		}
			return "";}
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_gameover");
		}
		return "";
		} 
private string __main_closemainprogram(){ 
		try{
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_main_closemainprogram");
		}
		return "";
		} 
/// <summary>
/// Prepares a full-line answer. It stops the go timer and drops the final two characters, the
/// "\r\n" that the last print appended, from the buffer. It marks input as pending, with cls naming
/// the step to call. It then moves the buffered text into whichever box is not active, makes that
/// box the visible and enabled one, and replaces the buffer with an empty one. k is left unchanged;
/// __io_mykey sets it back to "0" at the end of each answer, which is the mode this step needs.
/// </summary>
private string __io_inputline(string var__io_c){ 
		try{
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("false".ToLower(cul));
		((StringsEx.StringBuilder)htControls["__io_sb"]).Remove((int)(((StringsEx.StringBuilder)htControls["__io_sb"]).Length - 2), 2);
		var__io_input="true";
		var__io_cls=var__io_c;
			// __io_first.Enabled decides which box is current. The new text always goes to the
			// other box, so successive prompts alternate between the two.
			if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled.ToString(cul).ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Text=((StringsEx.StringBuilder)htControls["__io_sb"]).ToString();
			{
		// The old buffer is removed from htShemotAzamim, disposed and dropped before a new one is
		// stored under the same name, so the next prints start from empty.
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
			((System.IDisposable)((StringsEx.StringBuilder)htControls[name])).Dispose();
			htControls.Remove(name);
		}
			}
			{
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new StringsEx.StringBuilder(4096);
		CEnhancedObject.htShemotAzamim[((StringsEx.StringBuilder)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((StringsEx.StringBuilder)htControls[name]),name);
			}
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Focus();
		} else { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Text=((StringsEx.StringBuilder)htControls["__io_sb"]).ToString();
			{
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
			((System.IDisposable)((StringsEx.StringBuilder)htControls[name])).Dispose();
			htControls.Remove(name);
		}
			}
			{
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new StringsEx.StringBuilder(4096);
		CEnhancedObject.htShemotAzamim[((StringsEx.StringBuilder)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((StringsEx.StringBuilder)htControls[name]),name);
			}
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Focus();
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_inputline");
		}
		return "";
		} 
/// <summary>
/// Performs the same swap as __io_inputline but sets k to "2", so __io_mykey treats the next
/// accepted key as the whole answer.
/// </summary>
private string __io_inputcharacter(string var__io_c){ 
		try{
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("false".ToLower(cul));
		((StringsEx.StringBuilder)htControls["__io_sb"]).Remove((int)(((StringsEx.StringBuilder)htControls["__io_sb"]).Length - 2), 2);
		var__io_k="2";
		var__io_input="true";
		var__io_cls=var__io_c;
			if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled.ToString(cul).ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Text=((StringsEx.StringBuilder)htControls["__io_sb"]).ToString();
			{
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
			((System.IDisposable)((StringsEx.StringBuilder)htControls[name])).Dispose();
			htControls.Remove(name);
		}
			}
			{
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new StringsEx.StringBuilder(4096);
		CEnhancedObject.htShemotAzamim[((StringsEx.StringBuilder)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((StringsEx.StringBuilder)htControls[name]),name);
			}
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Focus();
		} else { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Text=((StringsEx.StringBuilder)htControls["__io_sb"]).ToString();
			{
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
			((System.IDisposable)((StringsEx.StringBuilder)htControls[name])).Dispose();
			htControls.Remove(name);
		}
			}
			{
		string name="__io_sb";
		if(htControls[name]!=null) {
			CEnhancedObject.htShemotAzamim.Remove(htControls[name]);
		}
		htControls[name]=new StringsEx.StringBuilder(4096);
		CEnhancedObject.htShemotAzamim[((StringsEx.StringBuilder)htControls[name])]=name;
		CEnhancedObject.AddEventsForUnknownControls(((StringsEx.StringBuilder)htControls[name]),name);
			}
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Focus();
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_inputcharacter");
		}
		return "";
		} 
/// <summary>
/// Keypress handler for both input boxes, driven by input and the mode k. Keys are suppressed
/// through handled while no input is pending, when a filter flag blocks them, or when a backspace
/// would reach into the prompt. In mode "0" the first key opens a new line after the prompt. In "1"
/// keys are counted until Enter passes the last lk characters to the pending step. In "2" one key
/// is the answer.
/// </summary>
private string __io_mykey(string var__io_key){ 
		try{
		string var__io_temp="";
		 if(var__io_input.ToLower(cul)!="true") { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		return "";
		}
		 // Backspace (code 8) inside a line: if the caret is at or before ss, the start of the
		 // typed text, the key is swallowed so the prompt cannot be erased.
		 if(((int)var__io_key[0]).ToString(cul)=="8" && LCompareEqual(var__io_k,"1")) { 
			if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).SelectionStart <= (var__io_ss==""?0:double.Parse(var__io_ss,cul))) { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		return "";
			} 
		} 
		 // An allowed backspace lowers the count, never below zero, and the key is left for the
		 // box to act on.
		 if(((int)var__io_key[0]).ToString(cul)=="8" && LCompareEqual(var__io_k,"1")) { 
			if((var__io_lk==""?0:double.Parse(var__io_lk,cul))>0) { 
					var__io_lk=((var__io_lk==""?0:double.Parse(var__io_lk,cul))-1).ToString(cul);
			} 
		return "";
		} 
		 // The filters apply to every key except Enter (code 13).
		 if(!(((int)var__io_key[0]).ToString(cul)=="13")) { 
				if(var__io_numbers.ToLower(cul)!="true") { 
				if(char.IsDigit(var__io_key[0])) { 
				// Digits are blocked when the numbers flag is off: always on the cPPC path, and
				// otherwise only while seing is not positive.
				if(cPPC.ToLower(cul)=="true" || !((var__io_seing==""?0:double.Parse(var__io_seing,cul))>0)) { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		return "";
				}
				}
				} 
				if(var__io_punctuation.ToLower(cul)!="true") { 
				if(char.IsPunctuation(var__io_key[0])) { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		return "";
				}
				} 
				if(var__io_letters.ToLower(cul)!="true") { 
				if(char.IsLetter(var__io_key[0])) { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		return "";
				}
				} 
				if(var__io_controlchars.ToLower(cul)!="true") { 
				// With controlchars off, any key that is not a letter, digit or punctuation is
				// blocked, for example a space.
				if(!char.IsLetter(var__io_key[0]) && !char.IsDigit(var__io_key[0]) && !char.IsPunctuation(var__io_key[0])) { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		return "";
			} 
		}
		} 
		// Mode "0" handles the first key of a line answer. Enter or space is swallowed and the
		// count lowered, so the +1 below leaves lk at 0; any other key is kept and becomes
		// character 1. The box gets a line break after the prompt, the caret moves to the end, and
		// ss records that end as the start of the typed text.
		if(LCompareEqual(var__io_k,"0")) { 
		 if(((int)var__io_key[0]).ToString(cul)=="13" || LCompareEqual(var__io_key," ")) { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
					var__io_lk=((var__io_lk==""?0:double.Parse(var__io_lk,cul))-1).ToString(cul);
			} 
			var__io_k="1";
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text=((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text + "\r\n";
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).SelectionStart=((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text.Length;
			var__io_ss=((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text.Length.ToString(cul);
			var__io_lk=((var__io_lk==""?0:double.Parse(var__io_lk,cul))+1).ToString(cul);
		} else if(LCompareEqual(var__io_k,"1")){ 
		 if(((int)var__io_key[0]).ToString(cul)=="13") { 
			var__io_input="false";
			var__io_k="0";
			// Takes lk characters from position Text.Length-lk. Example: the box holds 120
			// characters after the added line break, and the player types B, o, b, so lk is 3 and
			// the length is 123. The text taken starts at 123-3 = 120 and is "Bob"; it is logged
			// and passed to the step named by cls.
			var__io_temp = this.Other.SubString(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text,(int)(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text.Length-(var__io_lk==""?0:double.Parse(var__io_lk,cul))),(int)(var__io_lk==""?0:double.Parse(var__io_lk,cul)));
			var__io_lk="0";
		htStreams.Add("_io_c",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir + "\\displayed.txt"),bool.Parse("true".ToLower(cul)),System.Text.Encoding.ASCII));
		((System.IO.StreamWriter)htStreams["_io_c"]).WriteLine(var__io_temp);
		if(htStreams.Contains("_io_c")) { ((IStream)htStreams["_io_c"]).Close(); htStreams.Remove("_io_c"); System.GC.Collect(); }
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		((b4p.del1)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_cls,"io").ToLower(cul)])(var__io_temp);
		return "";
			} 
		 // If the caret was moved back into the prompt, it is first sent to the end of the box.
		 if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).SelectionStart<(var__io_ss==""?0:double.Parse(var__io_ss,cul))) { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).SelectionStart=((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text.Length;
			} 
			var__io_lk=((var__io_lk==""?0:double.Parse(var__io_lk,cul))+1).ToString(cul);
		} else if(LCompareEqual(var__io_k,"2")){ 
		 // Mode "2" with speech on: the first key only clears spch and is swallowed, so the second
		 // key gives the answer. spch is set back to "true" once that answer is taken.
		 if(var__io_speech.ToLower(cul)=="true" && var__io_spch.ToLower(cul)=="true") { 
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
			var__io_spch="false";
		return "";
			} 
			var__io_k="0";
			var__io_input="false";
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
		 if(var__io_speech.ToLower(cul)=="true") { 
			var__io_spch="true";
			} 
		 // After __io_donereading, dr is "true" and cls is "NextSub". The key then only continues
		 // to __io_nextsub, called as del0 without the "main." prefix, and it is not logged.
		 if(var__io_dr.ToLower(cul)=="true") { 
		((b4p.del0)htSubs["_" + Dbasic.Other.FixRuntimeControlName(var__io_cls,"io").ToLower(cul)])();
		return "";
			} 
		htStreams.Add("_io_c",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir + "\\displayed.txt"),bool.Parse("true".ToLower(cul)),System.Text.Encoding.ASCII));
		((System.IO.StreamWriter)htStreams["_io_c"]).WriteLine(var__io_key + " = " + ((int)var__io_key[0]).ToString(cul));
		if(htStreams.Contains("_io_c")) { ((IStream)htStreams["_io_c"]).Close(); htStreams.Remove("_io_c"); System.GC.Collect(); }
		((b4p.del1)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_cls,"io").ToLower(cul)])(var__io_key);
		return "";
		}
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_mykey");
		}
		return "";
		} 
/// <summary>
/// Sets form1's caption to the first argument and shows the form.
/// </summary>
private string __io_show(string var__io_t,string var__io_f){ 
		try{
		__io_form1.Text=var__io_t;
		__io_form1.show();
		return "";
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_show");
		}
		return "";
		} 
/// <summary>
/// Prints text that advances by itself. It logs the text, and on the cPPC path it sets the go timer
/// to the given seconds ("2.5" gives 2500 ms). It shows the text in a box and stores cc in cls1,
/// and the timer's tick later calls that step. If __io_first is not the enabled box, it becomes the
/// enabled one with the same timer setup. Off the cPPC path, only lastext, the first box's state
/// and cls1 change.
/// </summary>
private string __io_printandtime(string var__io_c,string var__io_i,string var__io_cc){ 
		try{
		htStreams.Add("_io_d",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir + "\\displayed.txt"),bool.Parse("true".ToLower(cul)),System.Text.Encoding.ASCII));
		((System.IO.StreamWriter)htStreams["_io_d"]).WriteLine(var__io_c);
		if(htStreams.Contains("_io_d")) { ((IStream)htStreams["_io_d"]).Close(); htStreams.Remove("_io_d"); System.GC.Collect(); }
		 if(cPPC.ToLower(cul)!="true") { 
		var__io_lastext=var__io_c;
		}
		 if(cPPC.ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Interval=(int)((var__io_i==""?0:double.Parse(var__io_i,cul))*1000);
			if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled.ToString(cul).ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Text=var__io_c;
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Focus();
		var__io_cls1=var__io_cc;
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));
		return "";
			} 
		} 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("false".ToLower(cul));
		 if(cPPC.ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Text=var__io_c;
		}
		var__io_cls1=var__io_cc;
		 if(cPPC.ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));
		}
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Focus();
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_printandtime");
		}
		return "";
		} 
/// <summary>
/// Fires once per arming. It disables itself first, then calls the step named in cls1 as del0,
/// unless cls1 is empty.
/// </summary>
private string __io_go_tick(){ 
		try{
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("false".ToLower(cul));
		 if(LCompareEqual(var__io_cls1,"")) { 
		return "";
		}
		((b4p.del0)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_cls1,"io").ToLower(cul)])();
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_go_tick");
		}
		return "";
		} 
/// <summary>
/// Prints a line by appending it to displayed.txt and to the buffer with a trailing "\r\n"; the
/// next input step strips that and shows the text. On the first call it sizes both boxes to 96% of
/// the primary screen with a 2% inset, taking 52*scaleY off the height. Example: on a 240*320
/// screen, Left is 4, Width 230, Top 5 and Height 257.
/// </summary>
private string __io_printwithnotime(string var__io_c){ 
		try{
		htStreams.Add("_io_d",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir + "\\displayed.txt"),bool.Parse("true".ToLower(cul)),System.Text.Encoding.ASCII));
		((System.IO.StreamWriter)htStreams["_io_d"]).WriteLine(var__io_c);
		if(htStreams.Contains("_io_d")) { ((IStream)htStreams["_io_d"]).Close(); htStreams.Remove("_io_d"); System.GC.Collect(); }
		((StringsEx.StringBuilder)htControls["__io_sb"]).Append(var__io_c + "\r\n");
		 if(var__io_alreadyformatted.ToLower(cul)!="true") { 
		var__io_alreadyformatted="true";
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Left=(int)(0.02 * (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/1.0) * 1);
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Top=(int)(0.02 * ((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/1) * 1);
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Width=(int)(0.96 * (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/1.0) * 1);
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Height=(int)(0.96 * ((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/1) * 1);
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Left=(int)(0.02 * (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/1.0) * 1);
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Top=(int)(0.02 * ((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/1) * 1);
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Width=(int)(0.96 * (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/1.0) * 1);
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Height=(int)(0.96 * ((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/1) * 1);
		 } 
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_printwithnotime");
		}
		return "";
		} 
/// <summary>
/// When form1 gains focus, focus passes to whichever input box is active, judged by
/// __io_first.Enabled.
/// </summary>
private string __io_thisform_gotfocus(){ 
		try{
		 if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled.ToString(cul).ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Focus();
		} else { 
		((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Focus();
		} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_thisform_gotfocus");
		}
		return "";
		} 
/// <summary>
/// Shows a status line on one of the two labels and focuses it. The first call finds label1's
/// MyEnabled still false from _globals, so it shows label1 and sets that flag. The label2 branch
/// also leaves label1's MyEnabled true, so every later call shows its text on label2. If both an
/// interval i and a step c are given, the go timer is armed to call c after i seconds. An i of "0"
/// or "", or an empty c, shows the text with nothing to follow.
/// </summary>
private string __io_displaystatus(string var__io_t,string var__io_i,string var__io_c){ 
		try{
		htStreams.Add("_io_c",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir + "\\displayed.txt"),bool.Parse("true".ToLower(cul)),System.Text.Encoding.ASCII));
		((System.IO.StreamWriter)htStreams["_io_c"]).WriteLine(var__io_t);
		if(htStreams.Contains("_io_c")) { ((IStream)htStreams["_io_c"]).Close(); htStreams.Remove("_io_c"); System.GC.Collect(); }
		 if(((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled.ToString(cul).ToLower(cul)=="true") { 
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).MyEnabled=bool.Parse("true".ToLower(cul));((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Refresh();
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Text=var__io_t;
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Visible=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled=bool.Parse("true".ToLower(cul));((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Refresh();
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Focus();
		 if(((LCompareEqual(var__io_i,"0"))||(LCompareEqual(var__io_c,"")))) { 
		return "";
		}
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Interval=(int)((var__io_i==""?0:double.Parse(var__io_i,cul))*1000);
		var__io_cls1=var__io_c;
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));
		return "";}
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled=bool.Parse("true".ToLower(cul));((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Refresh();
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Visible=bool.Parse("true".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Text=var__io_t;
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Visible=bool.Parse("false".ToLower(cul));
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).MyEnabled=bool.Parse("false".ToLower(cul));((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Refresh();
		((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Focus();
		 if(((LCompareEqual(var__io_i,"0"))||(LCompareEqual(var__io_c,"")))) { 
		return "";
		}
		var__io_cls1=var__io_c;
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Interval=(int)((var__io_i==""?0:double.Parse(var__io_i,cul))*1000);
		((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_displaystatus");
		}
		return "";
		} 
/// <summary>
/// Asks with a Yes/No box that has empty text. Only No (7) turns speech off; any other result
/// leaves it on.
/// </summary>
private string __io_wantspeech(){ 
		try{
			if(((int)System.Windows.Forms.MessageBox.Show("","speech",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.None,
		System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul)=="7") { 
		var__io_speech="false";
			} 
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_wantspeech");
		}
		return "";
		} 
/// <summary>
/// Sets up a pause for the player. It saves controlchars in ls and forces it to "true" so that any
/// key is accepted, and clears spch so the first key is not swallowed. It then waits for one
/// character with NextSub as the target. Only after that does it record c as the step to resume and
/// set dr, which makes __io_mykey route the key to __io_nextsub. These steps finish before any key
/// can be handled.
/// </summary>
private string __io_donereading(string var__io_c){ 
		try{
		var__io_ls=var__io_controlchars;
		var__io_controlchars="true";
		var__io_spch="false";
		__io_inputcharacter("NextSub");
		var__io_lastsub=var__io_c;
		var__io_dr="true";
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_donereading");
		}
		return "";
		} 
/// <summary>
/// Undoes the settings from __io_donereading, then calls the step stored in lastsub with the
/// "main." prefix.
/// </summary>
private string __io_nextsub(){ 
		try{
		var__io_dr="false";
		var__io_controlchars=var__io_ls;
		((b4p.del0)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_lastsub,"io").ToLower(cul)])();
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_nextsub");
		}
		return "";
		} 
/// <summary>
/// When form1 closes, deletes displayed.txt and calls the main module's close step.
/// </summary>
private string __io_form1_close(){ 
		try{
		 System.IO.File.Delete(System.IO.Path.Combine(b4pdir,b4pdir + "\\displayed.txt"));
		__main_closemainprogram();
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_form1_close");
		}
		return "";
		} 
/// <summary>
/// Close menu handler: closes mainForm if it is set, and otherwise runs CloseProgram directly.
/// </summary>
private string __io_close_click(){ 
		try{
		if(mainForm!=null) { 
			mainForm.Close();
		} else { 
			CloseProgram();
		}
		 } catch(System.Exception e) { 
			 ShowError(e,"_io_close_click");
		}
		return "";
		} 
hssNET.Sound __main_in;
hssNET.Sound __main_out;
hssNET.Sound __main_laugh;
hssNET.Sound __main_bonk;
hssNET.Speaker __main_speaker;
string[]var__main_board;
/// <summary>
/// Game state, all held as strings: measure is the board side, square is the cursor's board index,
/// and sound1/location1 and sound2/location2 are the two cards of the current turn.
/// </summary>
string var__main_measure="";
string var__main_square="";
string var__main_row="";
string var__main_column="";
string var__main_name="";
string var__main_minutes="";
string var__main_seconds="";
string var__main_sound1="";
string var__main_sound2="";
string var__main_location1="";
string var__main_location2="";
string var__main_matches="";
string var__main_turns="";
string var__main_flip="";
string var__io_ioversion="";
string var__io_alreadyformatted="";
string var__io_ss="";
string var__io_seing="";
string var__io_ip="";
string var__io_ws="";
string var__io_ov="";
string var__io_os="";
string var__io_dr="";
Dbasic.EnhancedControls.CEnhancedForm __io_form1;
string var__io_lastsub="";
string var__io_ls="";
string var__io_input="";
string var__io_cls="";
string var__io_cls1="";
string var__io_k="";
string var__io_lk="";
string var__io_numbers="";
string var__io_punctuation="";
string var__io_controlchars="";
string var__io_letters="";
string var__io_speech="";
string var__io_spch="";
string var__io_lastext="";
Dbasic.EnhancedControls.CEnhancedMenu __io_close;
private string[] var__main_args;
/// <summary>
/// One shared random source, created once, so each deal continues the same sequence.
/// </summary>
private System.Random rnd=new System.Random();
/// <summary>
/// Registers every step in htSubs under its generated name, using the delegate type that matches
/// its arity. It then creates form1, with its background painted, and the Close menu, and stores
/// both in htControls. It must run before _globals, which places controls on form1, and before any
/// step is looked up by name. Running it a second time would throw, because Hashtable.Add rejects
/// the repeated keys.
/// </summary>
private void initialize(){ 
htSubs.Add("__io_close_click", new del0(__io_close_click));
htSubs.Add("__io_form1_close", new del0(__io_form1_close));
htSubs.Add("__io_nextsub", new del0(__io_nextsub));
htSubs.Add("__io_donereading", new del1(__io_donereading));
htSubs.Add("__io_wantspeech", new del0(__io_wantspeech));
htSubs.Add("__io_displaystatus", new del3(__io_displaystatus));
htSubs.Add("__io_thisform_gotfocus", new del0(__io_thisform_gotfocus));
htSubs.Add("__io_printwithnotime", new del1(__io_printwithnotime));
htSubs.Add("__io_go_tick", new del0(__io_go_tick));
htSubs.Add("__io_printandtime", new del3(__io_printandtime));
htSubs.Add("__io_show", new del2(__io_show));
htSubs.Add("__io_mykey", new del1(__io_mykey));
htSubs.Add("__io_inputcharacter", new del1(__io_inputcharacter));
htSubs.Add("__io_inputline", new del1(__io_inputline));
htSubs.Add("__main_closemainprogram", new del0(__main_closemainprogram));
htSubs.Add("__main_gameover", new del0(__main_gameover));
htSubs.Add("__main_nomatch", new del0(__main_nomatch));
htSubs.Add("__main_matchmade", new del0(__main_matchmade));
htSubs.Add("__main_soundmatch", new del0(__main_soundmatch));
htSubs.Add("__main_soundplay", new del0(__main_soundplay));
htSubs.Add("__main_timer1_tick", new del0(__main_timer1_tick));
htSubs.Add("__main_startgame", new del1(__main_startgame));
htSubs.Add("__main_nameset", new del1(__main_nameset));
htSubs.Add("__main_playername", new del0(__main_playername));
htSubs.Add("__main_randomizearray", new del0(__main_randomizearray));
htSubs.Add("__main_populatearraylist", new del0(__main_populatearraylist));
htSubs.Add("__main_levelselection", new del1(__main_levelselection));
htSubs.Add("__main_selectlevel", new del0(__main_selectlevel));
htSubs.Add("__main_directionsdisplay", new del0(__main_directionsdisplay));
htSubs.Add("__main_whatswrong", new del0(__main_whatswrong));
htSubs.Add("__main_directions", new del1(__main_directions));
htSubs.Add("__main_intro", new del0(__main_intro));
htSubs.Add("__main_hk_hardkeypressed", new del0(__main_hk_hardkeypressed));
htSubs.Add("__main_app_start", new del0(__main_app_start));
__io_form1=new Dbasic.EnhancedControls.CEnhancedForm(this);
__io_form1.name="__io_form1";
__io_form1.Text="Form1";
__io_form1.BackColor=System.Drawing.Color.FromArgb(-2894893);
// Fills the form's drawing surface with its background colour at the form's current size.
__io_form1.graphics.FillRectangle(new System.Drawing.SolidBrush(__io_form1.BackColor),0,0,__io_form1.Width,__io_form1.Height);
		__io_form1.AddEvents();
htControls.Add("__io_form1",__io_form1);
__io_close=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__io_close.name="__io_close";
__io_close.Text="Close";
__io_close.Enabled=true;
__io_close.Checked=false;
// The menu attaches to form1 by name, which is why form1 is built first.
__io_close.AddToObject("__io_form1");
__io_close.AddEvents();
htControls.Add("__io_close",__io_close);
}
} 
}
