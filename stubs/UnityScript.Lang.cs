// Replacement for UnityScript.Lang (the UnityScript runtime library): the members FlipBlack's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	// UnityScript's growable array of any values.
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public int length => items.Count;

		public object this[int index]
		{
			get => items[index];
			set => items[index] = value;
		}

		public void push(object value) => items.Add(value);

		public void clear() => items.Clear();

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);

		/// <summary>
		/// This stub returns its float unchanged; UnityScript's parseFloat parses a string.
		/// </summary>
		public static float parseFloat(float value) => value;
	}
}
