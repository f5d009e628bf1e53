// Stand-in for the Java compatibility class java.util.Vector (a growable list).
using System.Collections.Generic;

namespace java.util
{
	public class Vector<T>
	{
		private List<T> elements_ = new List<T>();

		public void AddElement(T obj)
		{
			elements_.Add(obj);
		}

		public void InsertElementAt(T obj, int index)
		{
			elements_.Insert(index, obj);
		}

		public void SetElementAt(T obj, int index)
		{
			elements_[index] = obj;
		}

		public T ElementAt(int index)
		{
			return elements_[index];
		}

		public T FirstElement()
		{
			return elements_[0];
		}

		public int IndexOf(T obj)
		{
			return elements_.IndexOf(obj);
		}

		public int Size()
		{
			return elements_.Count;
		}

		public void RemoveElementAt(int index)
		{
			elements_.RemoveAt(index);
		}

		public bool RemoveElement(T obj)
		{
			return elements_.Remove(obj);
		}

		public void RemoveAllElements()
		{
			elements_.Clear();
		}
	}

	// The untyped form that most callers use; its elements are objects.
	public class Vector : Vector<object>
	{
	}
}
