// A small replacement for Boo.Lang.Runtime (Boo's runtime, which no registry serves): only what the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value)
		{
			return value is bool b ? b : value != null;
		}
		public static string op_Addition(string text, object value)
		{
			return text + value;
		}
	}
}
