// Stand-in for Java's java.util.Vector, as the ported code calls it.
using System.Collections.Generic;

namespace java.util
{
	/// <summary>
	/// A growable list of objects. A bad index throws ArgumentOutOfRangeException.
	/// </summary>
	public class Vector
	{
		private readonly List<object> items_ = new List<object>();

		/// <summary>
		/// Number of elements.
		/// </summary>
		public int Size()
		{
			return items_.Count;
		}

		/// <summary>
		/// Element at index i.
		/// </summary>
		public object ElementAt(int i)
		{
			return items_[i];
		}

		/// <summary>
		/// Appends o at the end.
		/// </summary>
		public void AddElement(object o)
		{
			items_.Add(o);
		}

		/// <summary>
		/// Replaces the element at index i with o.
		/// </summary>
		public void SetElementAt(object o, int i)
		{
			items_[i] = o;
		}

		/// <summary>
		/// Inserts o at index i, shifting later elements up; i may equal Size().
		/// </summary>
		public void InsertElementAt(object o, int i)
		{
			items_.Insert(i, o);
		}

		/// <summary>
		/// Removes the element at index i, shifting later elements down.
		/// </summary>
		public void RemoveElementAt(int i)
		{
			items_.RemoveAt(i);
		}

		/// <summary>
		/// Removes every element.
		/// </summary>
		public void RemoveAllElements()
		{
			items_.Clear();
		}

		/// <summary>
		/// Index of the first element equal to o (by Equals), or -1 when absent.
		/// </summary>
		public int IndexOf(object o)
		{
			return items_.IndexOf(o);
		}
	}
}
