// Replacement for UnityScript.Lang.Array (UnityScript's runtime is served by no registry): only the members the scripts call, over an ArrayList.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array
	{
		public delegate int Comparison(object lhs, object rhs);

		ArrayList list = new ArrayList();

		public int length { get { return list.Count; } }

		public object this[int index] { get { return list[index]; } set { list[index] = value; } }

		public void Add(object value) { list.Add(value); }

		public void RemoveAt(int index) { list.RemoveAt(index); }

		public void Clear() { list.Clear(); }

		public void Sort() { list.Sort(); }

		public string join(string separator) { return string.Join(separator, list.ToArray()); }

		public static implicit operator Array(System.Array array)
		{
			Array result = new Array();
			result.list.AddRange(array);
			return result;
		}
	}
}
