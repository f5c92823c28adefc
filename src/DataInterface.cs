using System.Data;
using System.Data.OleDb;

namespace Export2WAPRO
{
	public static class DataInterface
	{
		/// <summary>
		/// Wynik zapytania jako widok danych (z możliwością zapisu)
		/// </summary>
		public static DataView GetDataView(OleDbConnection connection, string sql)
		{
			var table = new DataTable();
			using (var adapter = new OleDbDataAdapter(sql, connection))
			{
				// Fill opens a closed connection itself and closes it again when done.
				adapter.Fill(table);
			}
			return table.DefaultView;
		}
	}
}
