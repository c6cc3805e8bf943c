// A plain stand-in for the Boo language runtime that touchRotate, compiled from UnityScript, calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
