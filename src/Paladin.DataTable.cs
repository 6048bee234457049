namespace Paladin.DataTable
{
	/// <summary>
	/// InputControl.cs imports this namespace but calls nothing of it (its tables are in
	/// LevelData); a namespace exists only with a type in it, so this one holds this empty
	/// placeholder.
	/// </summary>
	internal static class Placeholder
	{
	}
}
