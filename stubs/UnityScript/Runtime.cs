// Stand-in for UnityScript's runtime: its growable Array.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	// UnityScript's growable Array.
	public class Array : IEnumerable
	{
		readonly ArrayList items = new ArrayList();
		public Array() { }
		public Array(params object[] values) { items.AddRange(values); }
		public int length
		{
			get { return items.Count; }
			set
			{
				while (items.Count > value) items.RemoveAt(items.Count - 1);
				while (items.Count < value) items.Add(null);
			}
		}
		public int Count { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Add(object value) { items.Add(value); }
		public void Remove(object value) { items.Remove(value); }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
