// Stands in for UnityScript.Lang.Extensions (UnityScript.Lang.dll): the `length` property that
// UnityScript gives built-in arrays, called as a static method by the decompiled code.
namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array array)
		{
			return array.Length;
		}
	}
}
