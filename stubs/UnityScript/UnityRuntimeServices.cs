// Stands in for UnityScript.Lang.UnityRuntimeServices (UnityScript.Lang.dll): the helpers that
// compiled UnityScript calls for `for (x in value)` over an untyped value.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// The items of a collection (an engine Transform gives its children); null gives none.
		public static IEnumerator GetEnumerator(object value)
		{
			if (value == null)
			{
				return new object[0].GetEnumerator();
			}
			if (value is IEnumerable items)
			{
				return items.GetEnumerator();
			}
			throw new InvalidCastException("Cannot iterate over " + value.GetType().FullName + ".");
		}

		// Writes the loop variable back into the list being walked, where the list allows it.
		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is Array.Enumerator walker)
			{
				walker.Update(newValue);
			}
		}
	}
}
