namespace Util_Static_Function
{
	/// <summary>
	/// GameControl.cs imports this namespace but calls nothing of it (its helpers come from
	/// Paladin.Util and the global Util); a namespace exists only with a type in it, so this one
	/// holds this empty placeholder.
	/// </summary>
	internal static class Placeholder
	{
	}
}
