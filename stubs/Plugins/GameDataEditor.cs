// Stand-in for Game Data Editor's runtime (GameDataEditor), written from the calls that the game's
// data classes make: the loaded records by key, and the dictionary readers. Left out: loading and
// saving the data file, and every reader that no caller uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameDataEditor
{
	public static class GDEDataManager
	{
		/// <summary>The loaded records by key; a record is a Dictionary&lt;string, object&gt;.</summary>
		public static readonly Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

		public static bool Get(string key, out Dictionary<string, object> data)
		{
			DataDictionary.TryGetValue(key, out object stored);
			data = stored as Dictionary<string, object>;
			return data != null;
		}
	}

	/// <summary>
	/// Typed readers: each converts the stored value, and answers false with the type's default
	/// where the key is absent or holds something else. A null dictionary throws.
	/// </summary>
	public static class GDEDictionaryReaders
	{
		static bool IsNumber(object o)
		{
			return o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint
				|| o is long || o is ulong || o is float || o is double || o is decimal;
		}

		static List<string> Strings(object o)
		{
			return o is IEnumerable<object> items && items.All(i => i is string) ? items.Cast<string>().ToList() : null;
		}

		public static bool TryGetInt<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, out int value)
		{
			bool ok = dict.TryGetValue(key, out TValue stored) && IsNumber(stored);
			value = ok ? Convert.ToInt32(stored) : 0;
			return ok;
		}

		public static bool TryGetFloat<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, out float value)
		{
			bool ok = dict.TryGetValue(key, out TValue stored) && IsNumber(stored);
			value = ok ? Convert.ToSingle(stored) : 0;
			return ok;
		}

		public static bool TryGetString<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, out string value)
		{
			dict.TryGetValue(key, out TValue stored);
			value = stored as string;
			return value != null;
		}

		public static bool TryGetStringList<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, out List<string> value)
		{
			value = dict.TryGetValue(key, out TValue stored) ? Strings(stored) : null;
			return value != null;
		}

		public static bool TryGetStringTwoDList<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, out List<List<string>> value)
		{
			value = null;
			if (!dict.TryGetValue(key, out TValue stored) || !(stored is IEnumerable<object> rows))
				return false;
			List<List<string>> lists = rows.Select(Strings).ToList();
			if (lists.Contains(null))
				return false;
			value = lists;
			return true;
		}
	}
}
