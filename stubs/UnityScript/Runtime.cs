// Stand-in for UnityScript's runtime: Boo's RuntimeServices and UnityScript's Array and UnityRuntimeServices.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Joins the two operands as text (UnityScript's "+" with a string operand).
		public static string op_Addition(object lhs, object rhs) { return Text(lhs) + Text(rhs); }
		static string Text(object o) { return o == null ? "" : Convert.ToString(o, CultureInfo.InvariantCulture); }

		// Converts value to toType: as it is when it already fits, through IConvertible, or as text.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return Text(value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot convert " + value.GetType() + " to " + toType);
		}
	}
}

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

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) throw new ArgumentNullException("obj");
			IEnumerable e = obj as IEnumerable;
			if (e != null) return e.GetEnumerator();
			IEnumerator it = obj as IEnumerator;
			if (it != null) return it;
			throw new ArgumentException("Not enumerable: " + obj.GetType());
		}
		// UnityScript writes a changed loop variable back to the collection; the children of a
		// Transform and the other enumerations used here are read-only, so nothing to do.
		public static void Update(IEnumerator e, object newValue) { }
	}
}
