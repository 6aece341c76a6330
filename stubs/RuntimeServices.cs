// Replacement for Boo.Lang.Runtime.RuntimeServices (Boo's runtime is served by no registry): only the members the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) { return System.Convert.ToInt32(value); }
	}
}
