// Stand-in for the Boo language runtime that one compiled script calls: text joining of an int and
// a string. It also makes `using Boo.Lang;` resolve.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(int lhs, string rhs) { return lhs + rhs; }

		public static string op_Addition(string lhs, int rhs) { return lhs + rhs; }
	}
}
