/*
 * Helpers for the export: wrapping a value or a list in XML tags, shortening strings, keeping only
 * NIP digits, MD5 hashing and checking list items by value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace Export2WAPRO
{
	public static class Extensions
	{
		/// <summary>
		/// Wartość w znaczniku XML
		/// </summary>
		public static string XmlTagFormat(this string value, string tag)
		{
			// Null becomes an empty element and the text is entity-escaped, so "A&B" with tag "n"
			// gives "<n>A&amp;B</n>".
			return string.Format("<{0}>{1}</{0}>", tag, SecurityElement.Escape(value ?? string.Empty));
		}

		/// <summary>
		/// Lista elementów w znaczniku XML
		/// </summary>
		public static string XmlTagFormat<T>(this List<T> list, string tag)
		{
			var sb = new StringBuilder();
			sb.AppendLine(string.Format("<{0}>", tag));
			foreach (var item in list)
			{
				// Items are appended as their ToString() text without escaping, and an empty list
				// still gives both tags.
				sb.Append(item.ToString());
			}
			sb.AppendLine(string.Format("</{0}>", tag));
			return sb.ToString();
		}

		public static string CutToLength(this string value, int length)
		{
			// "ABCDE" with length 3 gives "ABC", while null, or text no longer than length, comes
			// back as is.
			return value == null || value.Length <= length ? value : value.Substring(0, length);
		}

		/// <summary>
		/// Same cyfry numeru NIP
		/// </summary>
		public static string GetNIP(this string nip)
		{
			// "PL 123-45" gives "12345", and null gives an empty string.
			return new string((nip ?? string.Empty).Where(char.IsDigit).ToArray());
		}

		public static string MD5(this string value)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
			{
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(value)).Select(x => x.ToString("x2")));
			}
		}

		/// <summary>
		/// Zaznacza pozycję listy o podanym identyfikatorze
		/// </summary>
		public static void SelectItem(this CheckedListBox list, object id)
		{
			for (var i = 0; i < list.Items.Count; i++)
			{
				// Every matching item is checked and none is unchecked, and an item that is not a
				// ComboItem makes the cast throw.
				if (Equals(((ComboItem)list.Items[i]).Value, id))
					list.SetItemChecked(i, true);
			}
		}
	}
}
