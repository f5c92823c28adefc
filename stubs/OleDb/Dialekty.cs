// Część zastępnika System.Data.OleDb (stand-in): przekład SQL dodatku na dialekty baz docelowych
// (T-SQL SQL Servera -> PostgreSQL, SQL Accessa/ACE -> SQLite) i wczytanie skoroszytu .xlsx do SQLite.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
	internal static class TransactSql
	{
		/// <summary>
		/// Tylko to, czego PostgreSQL nie sparsuje; ISNULL, GETDATE, + na tekstach i dbo.fnNr_UsunMnemonik są w bazie (stubs/subiekt).
		/// </summary>
		internal static string Translate(string sql)
		{
			sql = Regex.Replace(sql, @"\bNVARCHAR\b", "VARCHAR", RegexOptions.IgnoreCase);
			// convert(int, convert(datetime, convert(varchar(20), data, 101), 101)) - liczba dni od 1900-01-01
			return SqlFunctions.Replace(sql, "convert", a =>
			{
				var typ = a[0].Trim().ToLowerInvariant();
				if (typ == "int")
					return string.Format("(CAST({0} AS date) - DATE '1900-01-01')", a[1]);
				if (typ == "datetime")
					return string.Format("CAST(to_date({0}, 'MM/DD/YYYY') AS timestamp)", a[1]);
				return string.Format("to_char({0}, 'MM/DD/YYYY')", a[1]);
			});
		}
	}

	internal static class AccessSql
	{
		private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		internal static string Translate(string sql)
		{
			sql = Regex.Replace(sql, @"#(\d{4}-\d{2}-\d{2})#", "'$1 00:00:00'");
			// True comes out as 1 here, unlike Access, where IsNull gives -1.
			sql = SqlFunctions.Replace(sql, "ISNULL", a => string.Format("({0} IS NULL)", a[0]));
			// CStr jak w ACE: separator dziesiętny z ustawień regionalnych
			sql = SqlFunctions.Replace(sql, "CStr", a => string.Format("REPLACE(CAST({0} AS TEXT), '.', '{1}')", a[0], CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
			// The interval argument is ignored and the count is always whole days, unlike Access
			// DATEDIFF, which counts in the unit given.
			return SqlFunctions.Replace(sql, "DATEDIFF", a => string.Format("CAST(julianday(date({1})) - julianday(date({0})) AS INTEGER)", a[1], a[2]));
		}

		/// <summary>
		/// Pierwszy arkusz skoroszytu jako tabela "nazwa$": wiersz 1 to nazwy kolumn, kolumna samych liczb jest liczbowa,
		/// daty zapisane jako tekst yyyy-MM-dd HH:mm:ss, kolumna mieszana jest tekstowa (jak IMEX=1).
		/// </summary>
		internal static string LoadWorkbook(string path, DbConnection connection)
		{
			string table;
			var rows = new List<object[]>();
			using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (var reader = ExcelReaderFactory.CreateReader(stream))
			{
				table = reader.Name + "$";
				while (reader.Read())
				{
					var row = new object[reader.FieldCount];
					for (var i = 0; i < row.Length; i++)
						row[i] = reader.GetValue(i);
					if (row.Any(x => x != null))
						rows.Add(row);
				}
			}

			var count = rows.Count == 0 ? 0 : rows[0].Length;
			var names = Enumerable.Range(0, count).Select(i => rows[0][i] == null ? "F" + (i + 1) : rows[0][i].ToString()).ToArray();
			var numeric = Enumerable.Range(0, count).Select(i => rows.Skip(1).Select(r => r[i]).Where(v => v != null).All(v => v is double)).ToArray();

			using (var transaction = connection.BeginTransaction())
			using (var com = connection.CreateCommand())
			{
				com.CommandText = string.Format("CREATE TABLE [{0}] ({1})", table, string.Join(", ", names.Select((n, i) => string.Format("[{0}] {1}", n, numeric[i] ? "NUMERIC" : "TEXT"))));
				com.ExecuteNonQuery();
				com.CommandText = string.Format("INSERT INTO [{0}] VALUES ({1})", table, string.Join(", ", names.Select((n, i) => "@p" + i)));
				foreach (var row in rows.Skip(1))
				{
					com.Parameters.Clear();
					for (var i = 0; i < count; i++)
					{
						var parameter = com.CreateParameter();
						parameter.ParameterName = "@p" + i;
						parameter.Value = row[i] == null ? DBNull.Value : (numeric[i] ? row[i] : (row[i] is DateTime ? ((DateTime)row[i]).ToString(DateFormat) : Convert.ToString(row[i], CultureInfo.InvariantCulture)));
						com.Parameters.Add(parameter);
					}
					com.ExecuteNonQuery();
				}
				transaction.Commit();
			}
			return table;
		}
	}

	internal static class SqlFunctions
	{
		/// <summary>
		/// Zastępuje każde wywołanie funkcji name(argumenty) tekstem z replace (argumenty już przełożone).
		/// </summary>
		internal static string Replace(string sql, string name, Func<string[], string> replace)
		{
			var regex = new Regex(@"\b" + name + @"\s*\(", RegexOptions.IgnoreCase);
			var match = regex.Match(sql);
			while (match.Success)
			{
				var args = new List<string>();
				int depth = 1, start = match.Index + match.Length, i = start;
				var quoted = false;
				for (; depth > 0; i++)
				{
					var c = sql[i];
					if (c == '\'')
						quoted = !quoted;
					else if (!quoted && c == '(')
						depth++;
					else if (!quoted && c == ')')
						depth--;
					if (!quoted && (depth == 0 || depth == 1 && c == ','))
					{
						args.Add(Replace(sql.Substring(start, i - start), name, replace));
						start = i + 1;
					}
				}
				var text = replace(args.ToArray());
				sql = sql.Substring(0, match.Index) + text + sql.Substring(i);
				match = regex.Match(sql, match.Index + text.Length);
			}
			return sql;
		}
	}
}
