// Stand-in for Boo's runtime, which NuGet doesn't serve: the two services that the compiled scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's string + value: the string followed by the value's text (nothing for null).
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		// A boxed number as int; null, as left by a run that never crashed, reads 0.
		public static int UnboxInt32(object value) => System.Convert.ToInt32(value);
	}
}
