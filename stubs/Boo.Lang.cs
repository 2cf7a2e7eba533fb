// Stand-in for Boo's Hash (Boo.Lang), which is not served here: like Boo's, it is a Hashtable.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable
	{
	}
}
