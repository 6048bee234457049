// Stands in for UnityScript.Lang.Array, the growable untyped list of the UnityScript runtime
// (UnityScript.Lang.dll), as the compiled UnityScript and the C# of src/ call it.
using System;
using System.Collections;
using System.Text;

namespace UnityScript.Lang
{
	[Serializable]
	public class Array : CollectionBase, IEnumerable
	{
		// Count, Clear, RemoveAt and the IList members come from CollectionBase.
		private ArrayList items
		{
			get { return InnerList; }
		}

		public Array()
		{
		}

		// The list holds nulls too: a slot set to null may be removed like any other.
		protected override void OnValidate(object value)
		{
		}

		// Several values make a list of those values; a single collection (a built-in array,
		// another Array, a list) is copied item by item, as `new Array(other)` does.
		public Array(params object[] values)
		{
			if (values == null)
			{
				return;
			}
			if (values.Length == 1 && (values[0] is ICollection || values[0] is Array))
			{
				foreach (object item in (IEnumerable)values[0])
				{
					items.Add(item);
				}
				return;
			}
			items.AddRange(values);
		}

		public Array(IEnumerable values)
		{
			if (values == null)
			{
				return;
			}
			foreach (object item in values)
			{
				items.Add(item);
			}
		}

		public int length
		{
			get { return items.Count; }
		}

		// Reading past the end fails; writing past the end grows the list, filling the gap with null.
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
				{
					items.Add(null);
				}
				items[index] = value;
			}
		}

		public int Add(object value)
		{
			return items.Add(value);
		}

		// A built-in array of the given element type; each item is converted as a cast would
		// (numbers between numeric types, objects by their type).
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
			{
				result.SetValue(Boo.Lang.Runtime.RuntimeServices.Coerce(items[i], type), i);
			}
			return result;
		}

		private string Join(string separator)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
				{
					text.Append(separator);
				}
				if (items[i] != null)
				{
					text.Append(items[i]);
				}
			}
			return text.ToString();
		}

		// Orders the items by their own comparison (numbers by value).
		public void Sort()
		{
			items.Sort();
		}

		public new IEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public override string ToString()
		{
			return Join(",");
		}

		// Walks the list by index; UnityRuntimeServices.Update writes the current item back.
		internal sealed class Enumerator : IEnumerator
		{
			private readonly Array owner;
			private int index = -1;

			public Enumerator(Array owner)
			{
				this.owner = owner;
			}

			public object Current
			{
				get { return owner.items[index]; }
			}

			public bool MoveNext()
			{
				index++;
				return index < owner.items.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Update(object value)
			{
				owner.items[index] = value;
			}
		}
	}
}
