// Stand-in for the StringsEx library's StringBuilder: the members that main.cs calls, over System.Text.StringBuilder.
namespace StringsEx{
public class StringBuilder : System.IDisposable { 
	System.Text.StringBuilder sb;
	public StringBuilder(int capacity) { sb=new System.Text.StringBuilder(capacity); }
	public void Append(string text) { sb.Append(text); }
	public void Remove(int start,int length) { sb.Remove(start,length); }
	public int Length { get { return sb.Length; } }
	public override string ToString() { return sb.ToString(); }
	public void Dispose() { sb=null; }
}
}
