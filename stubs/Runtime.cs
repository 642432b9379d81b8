// Small working replacements for the Boo and UnityScript runtime calls that src/ makes; written
// from those calls, not taken from either runtime.

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// The two joined as text.
		/// </summary>
		public static string op_Addition(string left, int right)
		{
			return left + right;
		}

		public static string op_Addition(string left, string right)
		{
			return left + right;
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat(int value)
		{
			return value;
		}

		/// <summary>
		/// Cuts the fraction off.
		/// </summary>
		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}
