// Stands in for UnityScript.Lang (the UnityScript runtime): Array, UnityBuiltins, UnityRuntimeServices.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	/// <summary>
	/// Only length, the indexer and enumeration exist here. UnityScript's Array also has members
	/// that grow and shrink it, such as Push, Pop and RemoveAt.
	/// </summary>
	public class Array : IEnumerable
	{
		ArrayList items;

		public Array(IEnumerable values)
		{
			this.items = new ArrayList();
			foreach (object value in values)
			{
				this.items.Add(value);
			}
		}

		public int length
		{
			get { return this.items.Count; }
		}

		public object this[int index]
		{
			get { return this.items[index]; }
			set { this.items[index] = value; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		public static implicit operator Array(System.Array values)
		{
			return values == null ? null : new Array(values);
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int)value;
		}

		public static float parseFloat(float value)
		{
			return value;
		}
	}

	public static class UnityRuntimeServices
	{
		// Walks a list so that Update can write a changed element back in its place.
		class ListEnumerator : IEnumerator
		{
			public IList list;
			public int index = -1;

			public object Current
			{
				get { return this.list[this.index]; }
			}

			public bool MoveNext()
			{
				return ++this.index < this.list.Count;
			}

			public void Reset()
			{
				this.index = -1;
			}
		}

		public static IEnumerator GetEnumerator(object value)
		{
			IList list = value as IList;
			if (list != null)
			{
				return new ListEnumerator { list = list };
			}
			return ((IEnumerable)value).GetEnumerator();
		}

		public static void Update(IEnumerator enumerator, object newValue)
		{
			ListEnumerator listEnumerator = enumerator as ListEnumerator;
			if (listEnumerator != null && !listEnumerator.list.IsReadOnly)
			{
				listEnumerator.list[listEnumerator.index] = newValue;
			}
		}
	}
}
