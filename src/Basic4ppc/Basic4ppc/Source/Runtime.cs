namespace Dbasic{
// The table of the program's named controls and objects; a missing name gives null.
public class CHtControls : System.Collections.Hashtable { 
}
public interface IStream { 
	void Close();
}
public class CStreamWriter : System.IO.StreamWriter, IStream { 
	public CStreamWriter(string path,bool append,System.Text.Encoding encoding) : base(path,append,encoding) { }
}
public interface IEnhancedControl { 
	void AddRunTimeEvent(string eventName,string subName);
}
public class CCompareNumbers { 
}
public class Other { 
	public Other(b4p b4p) { }
	// "go" of module "io" is "_io_go"; a name "a.b" names its module itself: "_a_b".
	public static string FixRuntimeControlName(string name,string module) { 
		if(name.IndexOf('.')>=0) { return "_" + name.Replace('.','_'); }
		return "_" + module + "_" + name;
	}
	public void Sound(string file) { 
		new System.Media.SoundPlayer(file).Play();
	}
	public string SubString(string text,int start,int count) { 
		return text.Substring(start,count);
	}
}
}
