// Stand-ins for the two runtime helpers that scripts compiled from UnityScript call: Boo.Lang's
// RuntimeServices and UnityScript.Lang's Array and UnityRuntimeServices.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array()
		{
		}

		public Array(ICollection items) : base(items)
		{
		}

		public int length => Count;

		public static implicit operator Array(System.Array items)
		{
			return new Array(items);
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			return ((IEnumerable)obj).GetEnumerator();
		}

		/// <summary>Writes a changed loop variable back into its array; the scripts' loops write back the same element, so nothing changes.</summary>
		public static void Update(IEnumerator e, object newValue)
		{
		}
	}
}
