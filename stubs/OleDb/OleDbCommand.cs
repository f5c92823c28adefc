// Zastępnik (stand-in) System.Data.OleDb.OleDbCommand i OleDbDataAdapter: polecenie wykonuje połączenie
// docelowe zastępnika OleDbConnection (PostgreSQL albo SQLite) po przełożeniu dialektu SQL.
using System.Data.Common;

namespace System.Data.OleDb
{
	public class OleDbCommand : DbCommand
	{
		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public override string CommandText { get; set; }

		public override int CommandTimeout { get; set; }

		public override CommandType CommandType { get; set; }

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new OleDbConnection Connection { get; set; }

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (OleDbConnection)value; }
		}

		/// <summary>
		/// Parameters are unsupported here, because reading the collection throws, unlike
		/// OleDbCommand, which gives an empty parameter collection.
		/// </summary>
		protected override DbParameterCollection DbParameterCollection => throw new NotSupportedException();

		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>
		/// Cancel does nothing in this stub, unlike OleDbCommand, which tries to cancel the running
		/// command.
		/// </summary>
		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			throw new NotSupportedException();
		}

		public override int ExecuteNonQuery()
		{
			using (var com = CreateInner())
			{
				return com.ExecuteNonQuery();
			}
		}

		public override object ExecuteScalar()
		{
			using (var com = CreateInner())
			{
				return com.ExecuteScalar();
			}
		}

		public new OleDbDataReader ExecuteReader()
		{
			return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return new OleDbDataReader(CreateInner().ExecuteReader(behavior));
		}

		private DbCommand CreateInner()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("Połączenie nie jest otwarte.");
			var com = Connection.Inner.CreateCommand();
			com.CommandText = Connection.Translate(CommandText);
			return com;
		}
	}

	public class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}
	}
}
