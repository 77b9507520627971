// Stand-in for the hssNET sound library and the device's sound hardware: nothing is heard.
// A sound plays on a channel for the length that its WAV header gives, so a caller can wait for its end.
namespace hssNET{
public class Sound { 
	internal System.TimeSpan length;
	public void load(string path) { 
		byte[] wav=System.IO.File.ReadAllBytes(path);
		int chunk=12;
		while(System.Text.Encoding.ASCII.GetString(wav,chunk,4)!="data") { chunk+=8 + System.BitConverter.ToInt32(wav,chunk + 4); }
		length=System.TimeSpan.FromSeconds((double)System.BitConverter.ToInt32(wav,chunk + 4) / System.BitConverter.ToInt32(wav,28));
	}
	public object Value() { return this; }
}
public class Speaker { 
	System.Collections.ArrayList channels=new System.Collections.ArrayList();
	public void open(int rate,int bits,bool stereo,int device,int channelCount) { }
	// Gives the number of the channel that the sound plays on.
	public int playSound(object sound) { 
		channels.Add(System.DateTime.Now + ((Sound)sound).length);
		return channels.Count - 1;
	}
	public object channel(int number) { return channels[number]; }
}
public class Channel1 { 
	// The time at which the sound on this channel ends.
	public object Value;
	public bool Playing { get { return System.DateTime.Now<(System.DateTime)Value; } }
}
}
