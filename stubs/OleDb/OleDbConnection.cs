// Zastępnik (stand-in) System.Data.OleDb.OleDbConnection: OLE DB w Mono nie działa, a dostawcy OLE DB to
// komponenty COM Windows. Provider=SQLOLEDB (baza Subiekta GT na SQL Server) przekazuje do PostgreSQL (Npgsql),
// Provider=Microsoft.ACE.OLEDB.12.0 (plik .xlsx) czyta skoroszyt (ExcelDataReader) do tabeli SQLite w pamięci.
// Tylko składowe, których używa dodatek.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
	public class OleDbConnection : DbConnection
	{
		private DbConnection _inner;
		private string _sheetTable;

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString { get; set; }

		public override string Database => _inner?.Database ?? string.Empty;

		public override string DataSource => _inner?.DataSource ?? string.Empty;

		public override string ServerVersion => _inner?.ServerVersion ?? string.Empty;

		public override ConnectionState State => _inner?.State ?? ConnectionState.Closed;

		internal bool IsExcel => _sheetTable != null;

		internal DbConnection Inner => _inner;

		public override void Open()
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
			var provider = Value(builder, "Provider");
			if (provider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
			{
				var pg = new NpgsqlConnectionStringBuilder
				{
					Host = Value(builder, "Data Source").Split('\\')[0],
					Database = Value(builder, "Initial Catalog"),
					Username = Value(builder, "User ID"),
					Password = Value(builder, "Password")
				};
				_inner = new NpgsqlConnection(pg.ConnectionString);
				_inner.Open();
				if (Value(builder, "Current Language").Equals("Polish", StringComparison.OrdinalIgnoreCase))
				{
					using (var com = _inner.CreateCommand())
					{
						com.CommandText = "SET DateStyle TO 'ISO, DMY'";
						com.ExecuteNonQuery();
					}
				}
			}
			else if (provider.StartsWith("Microsoft.ACE.OLEDB", StringComparison.OrdinalIgnoreCase))
			{
				_inner = new Mono.Data.Sqlite.SqliteConnection("Data Source=:memory:");
				_inner.Open();
				try
				{
					_sheetTable = AccessSql.LoadWorkbook(Value(builder, "Data Source"), _inner);
				}
				catch
				{
					Close();
					throw;
				}
			}
			else
			{
				throw new InvalidOperationException(string.Format("Dostawca '{0}' nie jest obsługiwany.", provider));
			}
		}

		public override void Close()
		{
			_inner?.Close();
			_inner = null;
			_sheetTable = null;
		}

		/// <summary>
		/// This stub ignores the collection name and gives only TABLE_NAME and TABLE_TYPE, with one
		/// row for the loaded sheet in Excel mode and none otherwise, unlike OleDbConnection, which
		/// returns the provider's schema for that collection.
		/// </summary>
		public override DataTable GetSchema(string collectionName)
		{
			var table = new DataTable(collectionName);
			table.Columns.Add("TABLE_NAME", typeof(string));
			table.Columns.Add("TABLE_TYPE", typeof(string));
			if (IsExcel)
				table.Rows.Add(_sheetTable, "TABLE");
			return table;
		}

		internal string Translate(string sql)
		{
			return IsExcel ? AccessSql.Translate(sql) : TransactSql.Translate(sql);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand("", this);
		}

		/// <summary>
		/// Starting a transaction throws here, unlike OleDbConnection, which can begin one.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new NotSupportedException();
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}

		private static string Value(DbConnectionStringBuilder builder, string key)
		{
			return builder.TryGetValue(key, out var value) ? value.ToString() : string.Empty;
		}
	}
}
