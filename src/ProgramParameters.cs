using System.Data.OleDb;

namespace Export2WAPRO
{
	/// <summary>
	/// Parametry programu zapisane w tabeli Export2WAPRO_Parametry (skrypt ProgramParameters.sql)
	/// </summary>
	public class ProgramParameters
	{
		private OleDbConnection _connection;

		/// <summary>
		/// Katalog zapisu eksportowanych danych
		/// </summary>
		public string Katalog { get; set; }

		/// <summary>
		/// Paragony imienne eksportowane na kontrahenta Detalista
		/// </summary>
		public bool DetalistaPAi { get; set; }

		/// <summary>
		/// Faktury dla osób fizycznych eksportowane na kontrahenta Detalista
		/// </summary>
		public bool DetalistaFS { get; set; }

		/// <summary>
		/// Numery dokumentów bez przedrostka (symbolu)
		/// </summary>
		public bool PrzedrostekSGT { get; set; }

		public ProgramParameters(OleDbConnection connection)
		{
			_connection = connection;
			Katalog = string.Empty;
		}

		public void Read()
		{
			using (var com = new OleDbCommand("SELECT par_Nazwa, par_Wartosc FROM Export2WAPRO_Parametry", _connection))
			{
				var reader = com.ExecuteReader();
				while (reader.Read())
				{
					var wartosc = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
					switch (reader.GetString(0))
					{
						case "Katalog":
							Katalog = wartosc;
							break;

						case "DetalistaPAi":
							DetalistaPAi = wartosc == "1";
							break;

						case "DetalistaFS":
							DetalistaFS = wartosc == "1";
							break;

						case "PrzedrostekSGT":
							PrzedrostekSGT = wartosc == "1";
							break;
					}
				}
				reader.Close();
			}
		}

		public void Save()
		{
			Save("Katalog", Katalog);
			Save("DetalistaPAi", DetalistaPAi ? "1" : "0");
			Save("DetalistaFS", DetalistaFS ? "1" : "0");
			Save("PrzedrostekSGT", PrzedrostekSGT ? "1" : "0");
		}

		private void Save(string nazwa, string wartosc)
		{
			using (var com = new OleDbCommand("", _connection))
			{
				com.CommandText = string.Format("UPDATE Export2WAPRO_Parametry SET par_Wartosc = '{0}' WHERE par_Nazwa = '{1}'", (wartosc ?? string.Empty).Replace("'", "''"), nazwa);
				com.ExecuteNonQuery();
			}
		}
	}
}
