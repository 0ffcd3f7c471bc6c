// Replacement for Boo.Lang.Runtime (the Boo runtime library): the members FlipBlack's scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
		public static string op_Addition(object lhs, string rhs) => lhs + rhs;
	}
}
