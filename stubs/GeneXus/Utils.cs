// Stand-in for the GeneXus runtime (not served here): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using GeneXus.Application;

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		public static string Trim(string s) => (s ?? "").Trim();
		public static string RTrim(string s) => (s ?? "").TrimEnd();
		public static string Upper(string s) => (s ?? "").ToUpperInvariant();
		public static int Len(string s) => (s ?? "").Length;

		public static string Substring(string s, int start, int length)
		{
			s ??= "";
			int b = Math.Max(start - 1, 0);
			if (b >= s.Length || length <= 0) return "";
			return s.Substring(b, Math.Min(length, s.Length - b));
		}

		public static int StringSearch(string s, string what, int start)
		{
			s ??= "";
			int b = Math.Max(start - 1, 0);
			if (string.IsNullOrEmpty(what) || b > s.Length) return 0;
			return s.IndexOf(what, b, StringComparison.Ordinal) + 1;
		}

		public static string Str(decimal value, int len, int dec)
		{
			string s = Math.Round(value, dec, MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture);
			return s.PadLeft(len);
		}

		public static int StrCmp(string a, string b) => string.CompareOrdinal((a ?? "").TrimEnd(' '), (b ?? "").TrimEnd(' '));
	}

	public static class NumberUtil
	{
		public static decimal Val(string s, string decimalPoint)
		{
			s = (s ?? "").Trim();
			if (!string.IsNullOrEmpty(decimalPoint) && decimalPoint != ".") s = s.Replace(decimalPoint, ".");
			var m = Regex.Match(s, @"^[+-]?(\d+(\.\d*)?|\.\d+)");
			return m.Success ? decimal.Parse(m.Value, NumberStyles.Number, CultureInfo.InvariantCulture) : 0;
		}
	}

	public static class DateTimeUtil
	{
		/// <summary>
		/// The dataStore argument is ignored and the local machine clock is used, cut to whole
		/// seconds, whereas the GeneXus runtime can take the time from the database server.
		/// </summary>
		public static DateTime ServerNow(IGxContext context, string dataStore)
		{
			var n = DateTime.Now;
			return n.AddTicks(-(n.Ticks % TimeSpan.TicksPerSecond));
		}
		public static int Year(DateTime d) => d.Year;
		public static int Month(DateTime d) => d.Month;
		public static int Day(DateTime d) => d.Day;
	}

	public static class GxRegex
	{
		public static bool IsMatch(string s, string pattern) => Regex.IsMatch(s ?? "", pattern);

		public static IGxCollection Split(string s, string pattern)
		{
			var col = new GxSimpleCollection();
			foreach (var part in Regex.Split(s ?? "", pattern)) col.Add(part, 0);
			return col;
		}
	}

	public static class GXUtil
	{
		/// <summary>
		/// Writes the source and exception to standard error here instead of to the runtime's log.
		/// </summary>
		public static void SaveToEventLog(string source, Exception e) => Console.Error.WriteLine(source + ": " + e);
	}

	public interface IGxCollection
	{
		int Count { get; }
		void Add(object item, int index);
		object Item(int i);
		string GetString(int i);
		double GetNumeric(int i);
	}

	public class GxSimpleCollection : IGxCollection
	{
		readonly List<object> items = new List<object>();
		public int Count => items.Count;
		public void Add(object item, int index)
		{
			if (index == 0) items.Add(item); else items.Insert(index - 1, item);
		}
		public object Item(int i) => items[i - 1];
		public string GetString(int i) => Convert.ToString(items[i - 1], CultureInfo.InvariantCulture);
		public double GetNumeric(int i) => Convert.ToDouble(items[i - 1], CultureInfo.InvariantCulture);
	}

	public class ObjectCollectionAttribute : Attribute
	{
		public Type ItemType { get; set; }
	}

	public interface IGxSilentTrn
	{
		void LoadKey(Object[] key);
		void Check();
		string GetMode();
		bool Success();
	}
}
