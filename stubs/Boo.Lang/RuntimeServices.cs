// Stand-in for the one helper of the Boo language runtime (Boo.Lang) that the game calls: the
// string concatenation that Boo's compiler emits for "text" + value. Boo.Lang is not served by NuGet.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
