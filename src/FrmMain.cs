/*
 * Main window of an export tool. The user picks a source (a SQL Server database over OLE DB, or an
 * xlsx cash register sheet), document types, warehouses, registers, bank accounts and a date
 * range; an export then writes a definitions XML and a documents XML into a new timestamped
 * folder. Type codes 1 to 23 tie together the selection list, the per-type query builders and the
 * zestawy array. The builders fill {0}/{1}/{2} placeholders of shared SQL templates and return
 * their rows as a DataView, which cmdExportDef_Click turns into document, contractor, article and
 * VAT models before marking the exported database records and building a change report.
 * FrmMainLoad must open _connection and pass the licence check before anything else runs;
 * _connectionFile exists only while the file source is active: ValidFile creates it, and it is
 * released when the user switches back or closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Export2WAPRO
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Database connection built in the constructor from the caller's ADO connection string.
		/// FrmMainLoad opens it once; every database query, the parameter classes and the confirm
		/// step then use it. Only FrmMainFormClosed disposes it.
		/// </summary>
		private OleDbConnection _connection;
		/// <summary>
		/// Spreadsheet connection, non-null only while the file source is active. ValidFile creates
		/// and opens it, and the file list and set queries read from it. It is closed and disposed
		/// when the database source is selected again or the form closes.
		/// </summary>
		private OleDbConnection _connectionFile;
		/// <summary>
		/// Set for the duration of cmdExportDef_Click, so a click that arrives during an export
		/// returns at once.
		/// </summary>
		private bool m_bProcessing = false;
		/// <summary>
		/// Warehouse id from the caller; PobierzSlownikiSGT pre-checks this warehouse after filling
		/// the warehouse list.
		/// </summary>
		private int _magId;

		/// <summary>
		/// Derives an OLE DB connection string from the caller's ADO connection and stores the
		/// warehouse id. Nothing is opened here, so a bad string only shows up when FrmMainLoad
		/// calls Open; its catch then shows the error and closes the form.
		/// </summary>
		public frmMain(ADODB.Connection A_Connection, int magId)
		{
			InitializeComponent();

			var st = A_Connection.ConnectionString;
			// Appends a separator only when one is missing, so the added keywords form valid
			// pairs; e.g. "Provider=X;Data Source=Y" becomes "Provider=X;Data Source=Y;Connection
			// Timeout=100;Current Language=Polish;".
			if (!st[st.Length - 1].Equals(';'))
			{
				st += ";";
			}
			st += "Connection Timeout=100;";
			// The session language governs how SQL Server reads the 'dd-MM-yyyy' text literals in
			// every date filter below. Removing it can change which part of a date literal is read
			// as the day and which as the month.
			st += "Current Language=Polish;";
			_connection = new OleDbConnection(st);
			_magId = magId;
		}

		/// <summary>
		/// Runs once as the form loads: opens the database connection, checks the licence, fills
		/// the lists for the default source and sets both date pickers to today. Any failure along
		/// the way shows a message and closes the form.
		/// </summary>
		private void FrmMainLoad(object sender, EventArgs e)
		{
			if (_connection == null)
			{
				Close();
				return;
			}

			// Starts as today and is replaced by the newest document or finance date from the
			// database; it feeds the trial-period test below.
			var maxWydaniaDok = DateTime.Today;
			var dataWersjiTestowej = new DateTime(2024, 3, 1);

			// Lowercase hex MD5 hashes, compared as plain strings with the hash of the company's
			// normalized tax number at the licence check.
			var nipLicence = new[]
			{
				"e11170b8cbd2d74102651cb967fa28e5",
				"a54153fa98ab91711990d8cd043ba287",
				"0f26d5c5173f500b565377c24165a1ea",
				"398bc6923948a13c8fe3d1fc22b94918",
				"a25ca23bcbe1e16d85b3db64d9967764",
				"320909abb3c733360bbc070a7b5bf3e2",
				"d8423720ad0bb173e22c3f5d518640bd",
				"46c9c6b76eae161f0e084a44d734f9ef",
				"c9d8b26cd468b1447ce63822d9641709",
				"437664f45ca2b8f26d8e35ca789c5f73",
				"7fc32b55bdac1b01b2d756cc741de631",
				"8e6a43d593fe19caada8c830c79374ca",
				"fee556495ebc442d4c01f3aee65ab6f9",
				"4165eaf02390e720b2e785b5cd80f896",
				"6497eafc836856a554a0c39d380b1dd7",
				"64857271c50b6b01f16db501dd486df5",
				"4682358f25975836879e7fcc739924e8",
				"89d0eeff9a0b2019b8b62488254839a7",
				"0b39c82c81b1044b8f11ef10023d27cb",
				"0e016bfc0dc1b351c74f4564c42b834f",
				"4c8dae91ae680848f645bf4d4055f442",
				"64d53c31f6af2390fd89310d38e4239b",
				"20ac4fa81b70232e11d2573b81a472d9",
				"9611c8f833aa660cd3a6d92d5f9b475c",
				"6a68d7262becb545e78faa834eba180c",
			};
			try
			{
				// Opened here and kept open for the form's lifetime; all later queries on
				// _connection assume it is open.
				_connection.Open();
				using (var com = new OleDbCommand("", _connection))
				{
					var nipPodmiot = string.Empty;
					// Reads the tax number of the address with type 8 and object id 1. A missing
					// row or NULL leaves nipPodmiot empty, and that empty value is still hashed
					// and looked up.
					com.CommandText = "SELECT adr_NIP FROM adr__Ewid WHERE (adr_TypAdresu = 8) AND (adr_IdObiektu = 1)";
					var res = com.ExecuteScalar();
					if (res != null && !Convert.IsDBNull(res))
					{
						nipPodmiot = res.ToString();
					}
					// GetNIP and MD5 are string extensions. Their result must match the text of a
					// nipLicence entry exactly, because the lookup is plain string equality.
					var hashedNIP = nipPodmiot.GetNIP().MD5();

					// Takes the later of the newest document issue date and the newest finance
					// record date. Each branch falls back to GETDATE() when its table is empty, so
					// a reachable server always returns a value.
					com.CommandText = "SELECT MAX(DataWyst) FROM (";
					com.CommandText += " SELECT ISNULL(MAX(dok_DataWyst), GETDATE()) AS DataWyst FROM dok__Dokument";
					com.CommandText += " UNION";
					com.CommandText += " SELECT ISNULL(MAX(nzf_Data), GETDATE()) AS DataWyst FROM nz__Finanse) AS D";
					res = com.ExecuteScalar();
					if (res != null && !Convert.IsDBNull(res))
					{
						maxWydaniaDok = (DateTime)res;
					}

					// Without a matching hash the form still runs, but only while both today and
					// the newest recorded date are not later than dataWersjiTestowej. Otherwise it
					// shows the tax number and closes.
					if (!nipLicence.Any(x => x == hashedNIP))
					{
						if (DateTime.Today > dataWersjiTestowej || maxWydaniaDok > dataWersjiTestowej)
						{
							MessageBox.Show(this, string.Format("Brak licencji dla podmiotu o numerze NIP {0}.", nipPodmiot), "Brak licencji", MessageBoxButtons.OK, MessageBoxIcon.Error);
							Close();
							return;
						}
					}

					// The designer already sets this button checked, so assigning true raises no
					// CheckedChanged. The handler is therefore called directly to clear the lists
					// and fill them from the database.
					rbSourceSGT.Checked = true;
					rbSourceSGT_CheckedChanged(null, null);

					// Both pickers start at today with a midnight time, which gives a one-day
					// range by default.
					dtpDataOd.Value = dtpDataDo.Value = DateTime.Today;
				}
			}
			catch (Exception ex)
			{
				// Catches open failures, query errors and list-loading errors alike. The form
				// cannot work without any of these, so it closes.
				MessageBox.Show(this, "Wystąpił błąd.\n" + ex.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
		} //FrmMainLoad

		/// <summary>
		/// Releases both connections. _connectionFile is set to null so nothing reuses it;
		/// _connection keeps its reference after Dispose.
		/// </summary>
		private void FrmMainFormClosed(object sender, FormClosedEventArgs e)
		{
			if (_connectionFile != null)
			{
				if (_connectionFile.State == ConnectionState.Open)
					_connectionFile.Close();
				_connectionFile.Dispose();
				_connectionFile = null;
			}

			if (_connection != null)
			{
				if (_connection.State == ConnectionState.Open)
					_connection.Close();
				_connection.Dispose();
			}
		} //FrmMainFormClosed

		/// <summary>
		/// Warehouses come only from the database; with the file source the definitions file gets
		/// an empty warehouse list.
		/// </summary>
		private List<ModelMagazyn> PobierzMagazyny(SourceType source)
		{
			var listaMag = new List<ModelMagazyn>();

			if (source == SourceType.SGT)
				listaMag = PobierzMagazynySGT();

			return listaMag;
		}

		/// <summary>
		/// Cash registers are the only dictionary read from both sources. For the file source, the
		/// path that rbSourceFile_CheckedChanged stored in rbSourceFile.Tag is passed along.
		/// </summary>
		private List<ModelKasa> PobierzKasy(SourceType source)
		{
			var listaKas = new List<ModelKasa>();

			if (source == SourceType.SGT)
				listaKas = PobierzKasySGT();
			else if (source == SourceType.File)
				listaKas = PobierzKasyFile(rbSourceFile.Tag.ToString());

			return listaKas;
		}

		/// <summary>
		/// Bank accounts exist only in the database source; any other source returns an empty list.
		/// </summary>
		private List<ModelRachunekFirmy> PobierzRachunkiFirmowe(SourceType source)
		{
			var listaRach = new List<ModelRachunekFirmy>();

			if (source == SourceType.SGT)
				listaRach = PobierzRachunkiFirmoweSGT();

			return listaRach;
		}

		/// <summary>
		/// Contractor groups are read only from the database; the file source gives an empty list
		/// in the definitions.
		/// </summary>
		private List<ModelGrupaKh> PobierzGrupyKontrahentow(SourceType source)
		{
			var listaGrup = new List<ModelGrupaKh>();

			if (source == SourceType.SGT)
				listaGrup = PobierzGrupyKontrahentowSGT();

			return listaGrup;
		}

		/// <summary>
		/// Only warehouses with mag_Status = 1 go into the definitions, while the selection list in
		/// PobierzSlownikiSGT shows all warehouses. Ids become strings for the XML model.
		/// </summary>
		private List<ModelMagazyn> PobierzMagazynySGT()
		{
			var listaMag = new List<ModelMagazyn>();

			using (var com = new OleDbCommand("", _connection))
			{
				com.CommandText = "SELECT mag_Id, mag_Symbol FROM sl_Magazyn WHERE mag_Status = 1";
				// The reader is closed before the method returns, so the shared connection can run
				// the next command.
				OleDbDataReader reader = com.ExecuteReader();
				while (reader.Read())
				{
					listaMag.Add(new ModelMagazyn { Id = reader.GetInt32(0).ToString(), Symbol = reader.GetString(1) });
				}
				reader.Close();
			}

			return listaMag;
		}

		private List<ModelKasa> PobierzKasySGT()
		{
			var listaKas = new List<ModelKasa>();

			using (var com = new OleDbCommand("", _connection))
			{
				// All cash registers are listed, with no status filter, matching the selection
				// list.
				com.CommandText = "SELECT ks_Id, ks_Symbol FROM  dks_Kasa";
				OleDbDataReader reader = com.ExecuteReader();
				while (reader.Read())
				{
					listaKas.Add(new ModelKasa { Id = reader.GetInt32(0).ToString(), Symbol = reader.GetString(1) });
				}
				reader.Close();
			}

			return listaKas;
		}

		private List<ModelRachunekFirmy> PobierzRachunkiFirmoweSGT()
		{
			var listaRach = new List<ModelRachunekFirmy>();

			using (var com = new OleDbCommand("", _connection))
			{
				// Uses the same filter as the bank account selection list: status 'N', object type
				// 0, object id 1.
				com.CommandText = "SELECT rb_Id, rb_Bank, rb_Numer FROM rb__RachBankowy WHERE rb_TypObiektu = 0 AND rb_IdObiektu = 1 AND rb_Status = 'N'";
				OleDbDataReader reader = com.ExecuteReader();
				while (reader.Read())
				{
					// Spaces are removed from the account number, e.g. "12 3456 7890" becomes
					// "1234567890".
					listaRach.Add(new ModelRachunekFirmy
					{
						Id = reader.GetInt32(0).ToString(),
						Bank = reader.GetString(1),
						Numer = reader.GetString(2).Replace(" ", "")
					});
				}
				reader.Close();
			}

			return listaRach;
		}

		private List<ModelGrupaKh> PobierzGrupyKontrahentowSGT()
		{
			var listaGrup = new List<ModelGrupaKh>();

			using (var com = new OleDbCommand("", _connection))
			{
				// All contractor groups, unfiltered.
				com.CommandText = "SELECT grk_Id, grk_Nazwa FROM sl_GrupaKh";
				OleDbDataReader reader = com.ExecuteReader();
				while (reader.Read())
				{
					listaGrup.Add(new ModelGrupaKh { Id = reader.GetInt32(0).ToString(), Nazwa = reader.GetString(1) });
				}
				reader.Close();
			}

			return listaGrup;
		}

		/// <summary>
		/// Builds the register list for the definitions from the first sheet of the open
		/// spreadsheet. Each distinct non-empty Rejestr value becomes one entry whose Id and Symbol
		/// are both that text. Any exception ends the read, and the entries gathered so far are
		/// returned.
		/// </summary>
		private List<ModelKasa> PobierzKasyFile(string filePath)
		{
			var listaKas = new List<ModelKasa>();

			try
			{
				// The first row of the schema table is taken as the sheet to read; ValidFile
				// checked the columns of this same first sheet.
				DataTable sheets = _connectionFile.GetSchema("Tables");
				string name = sheets.Rows[0]["TABLE_NAME"].ToString();
				using (var com = new OleDbCommand(string.Format("SELECT Rejestr FROM [{0}]", name), _connectionFile))
				{
					OleDbDataReader myReader = com.ExecuteReader();
					if (myReader != null)
					{
						while (myReader.Read())
						{
							var rejestr = Convert.ToString(myReader.GetValue(0));
							// Convert.ToString turns DBNull into an empty string, so blank cells
							// are skipped. The Any check keeps only the first occurrence of each
							// register.
							if (rejestr != string.Empty && !listaKas.Any(x => x.Id == rejestr))
								listaKas.Add(new ModelKasa { Id = rejestr, Symbol = rejestr });
						}
						myReader.Close();
					}
				}
			}
			catch (Exception)
			{
			}

			return listaKas;
		}

		/// <summary>
		/// Marks exported records in the database once the documents file has been written: finance
		/// records get nzf_Import = 1, commercial documents get dok_StatusKsieg = 1. The id list is
		/// joined into an IN clause, e.g. ids 5, 9 and 12 give IN (5,9,12). The caller skips empty
		/// lists, because IN () is not valid SQL.
		/// </summary>
		private void PotwierdzDokumentySGT(bool isFinancial, List<int> lista)
		{
			using (var com = new OleDbCommand("", _connection))
			{
				if (isFinancial)
					com.CommandText = string.Format("UPDATE nz__Finanse SET nzf_Import = 1 WHERE nzf_Id IN ({0})", string.Join(",", lista.Select(x => x.ToString()).ToArray()));
				else
					com.CommandText = string.Format("UPDATE dok__Dokument SET dok_StatusKsieg = 1 WHERE dok_Id IN ({0})", string.Join(",", lista.Select(x => x.ToString()).ToArray()));

				com.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns a composite-format template for commercial documents, with one row per document
		/// position, ordered by document id. {0} receives extra select columns starting with a
		/// comma, {1} extra joins and {2} extra WHERE conditions. PobierzZestawSGT fills them with
		/// string.Format, so the template must contain no other braces.
		/// </summary>
		private string DokHandloweSGT(DateTime dataOd, DateTime dataDo, string idMagazynow, bool getExported, bool detalistaPAi, bool detalistaFS)
		{
			// Rows matching this condition count as anonymous retail sales: their payer and
			// recipient ids come out as 0, which the export loop maps to the 999999998 Detalista
			// contractor. Type 21 subtype 0 always matches; the two flags add type 2/6 documents
			// of private persons and type 21 subtype 2.
			var warunekDetalista = "(D.dok_Typ = 21 AND D.dok_Podtyp = 0)";
			if (detalistaFS)
				warunekDetalista += " OR (D.dok_Typ IN (2, 6) AND ISNULL(KODB.kh_Osoba, 0) = 1)";
			if (detalistaPAi)
				warunekDetalista += " OR (D.dok_Typ = 21 AND D.dok_Podtyp = 2)";

			var sql = "SELECT D.dok_Id AS ID_DOKUMENTU_ORYG, (CASE WHEN (" + warunekDetalista + ") THEN 0 ELSE D.dok_PlatnikAdreshId END) AS ID_PLATNIKA, (CASE WHEN (" + warunekDetalista + ") THEN 0 ELSE D.dok_OdbiorcaAdreshId END) AS ID_KONTRAHENTA,";
			sql += " D.dok_MagId AS ID_MAGAZYNU, mag_Symbol AS SYMBOL_MAGAZYNU, D.dok_CenyTyp AS OBLICZANIE_WG_CEN, D.dok_Waluta AS SYM_WAL, KODB.kh_Osoba AS ODB_OSOBA, KPLAT.kh_Osoba AS PLAT_OSOBA,";
			sql += " ISNULL(D.dok_KwWartosc,0) AS dok_KwWartosc, ISNULL(D.dok_KwDoZaplaty, 0) AS dok_KwDoZaplaty, ISNULL(D.dok_KwGotowka, 0) AS dok_KwGotowka, ISNULL(D.dok_KwKarta, 0) AS dok_KwKarta,";
			sql += " ISNULL(D.dok_KwKredyt, 0) AS dok_KwKredyt, ISNULL(D.dok_KwPrzelew, 0) AS dok_KwPrzelew, ISNULL(D.dok_KwGotowkaPrzedplata, 0) AS dok_KwGotowkaPrzedplata, ISNULL(D.dok_KwPrzelewPrzedplata, 0) AS dok_KwPrzelewPrzedplata,";
			// The issue date is cut to midnight through a mm/dd/yyyy text round trip, turned into
			// an integer day number and shifted by a fixed offset. The same expression produces
			// all four date columns.
			sql += " (convert(int, convert(datetime, convert(varchar(20), D.dok_DataWyst, 101), 101)) + 36163) AS DATA_WYSTAWIENIA,";
			sql += " (convert(int, convert(datetime, convert(varchar(20), D.dok_DataZakonczenia, 101), 101)) + 36163) AS DATA_SPRZEDAZY,";
			sql += " (convert(int, convert(datetime, convert(varchar(20), D.dok_DataWyst, 101), 101)) + 36163) AS DATA_WPLYWU,";
			sql += " (convert(int, convert(datetime, convert(varchar(20), D.dok_PlatTermin, 101), 101)) + 36163) AS TERMIN_PLATNOSCI,";
			// WART_FROM_DOK flags rows whose header totals must come from the document totals
			// rather than from summing positions. The same type/subtype test drives the value
			// columns below.
			sql += " (CASE WHEN D.dok_Typ IN (1, 2) AND D.dok_Podtyp = 2 THEN 1 ELSE 0 END) AS WART_FROM_DOK,";
			sql += " D.dok_WartNetto AS WARTOSC_NETTO_DOK, D.dok_WartBrutto AS WARTOSC_BRUTTO_DOK,";
			// Foreign-currency values divide by the document exchange rate and round to two
			// places.
			sql += " ROUND(D.dok_WartNetto / D.dok_WalutaKurs, 2) AS WARTOSC_NETTO_WALUTA_DOK,";
			sql += " ROUND(D.dok_WartBrutto / D.dok_WalutaKurs, 2) AS WARTOSC_BRUTTO_WALUTA_DOK,";
			sql += " D.dok_WalutaKurs AS KURS_WALUTY, PD.ob_TowId AS ID_ARTYKULU, PD.ob_Opis AS OPIS_POZYCJI,";
			// Position values carry a sign. Type 14 documents are negated. For types 1 and 2 with
			// subtype 2, the value is the position plus its linked position PDO, taken with PDO's
			// sign. Example: PD 10.00 and PDO 100.00 with PDO.ob_Znak = 1 give 110.00; a plain
			// position of 40.00 with ob_Znak = -1 gives -40.00.
			sql += " ((CASE D.dok_Typ WHEN 14 THEN -1 ELSE 1 END) * (CASE WHEN D.dok_Typ IN (1, 2) AND D.dok_Podtyp = 2 THEN (PDO.ob_Znak * (PD.ob_WartNetto + PDO.ob_WartNetto)) ELSE (PD.ob_Znak * PD.ob_WartNetto) END)) AS WARTOSC_NETTO,";
			sql += " ((CASE D.dok_Typ WHEN 14 THEN -1 ELSE 1 END) * (CASE WHEN D.dok_Typ IN (1, 2) AND D.dok_Podtyp = 2 THEN (PDO.ob_Znak * (PD.ob_WartBrutto + PDO.ob_WartBrutto)) ELSE (PD.ob_Znak * PD.ob_WartBrutto) END)) AS WARTOSC_BRUTTO,";
			sql += " ((CASE D.dok_Typ WHEN 14 THEN -1 ELSE 1 END) * (CASE WHEN D.dok_Typ IN (1, 2) AND D.dok_Podtyp = 2 THEN (PDO.ob_Znak * ROUND((PD.ob_WartNetto + PDO.ob_WartNetto) / D.dok_WalutaKurs, 2)) ELSE (PD.ob_Znak * ROUND(PD.ob_WartNetto / D.dok_WalutaKurs, 2)) END)) AS  WARTOSC_NETTO_WALUTA,";
			sql += " ((CASE D.dok_Typ WHEN 14 THEN -1 ELSE 1 END) * (CASE WHEN D.dok_Typ IN (1, 2) AND D.dok_Podtyp = 2 THEN (PDO.ob_Znak * ROUND((PD.ob_WartBrutto + PDO.ob_WartBrutto) / D.dok_WalutaKurs, 2)) ELSE (PD.ob_Znak * ROUND(PD.ob_WartBrutto / D.dok_WalutaKurs, 2)) END)) AS  WARTOSC_BRUTTO_WALUTA,";
			sql += " ((CASE D.dok_Typ WHEN 14 THEN -1 ELSE 1 END) * (CASE WHEN D.dok_Typ IN (1, 2) AND D.dok_Podtyp = 2 THEN (PDO.ob_Znak * (PD.ob_WartVat + PDO.ob_WartVat)) ELSE (PD.ob_Znak * PD.ob_WartVat) END)) AS VAT,";
			sql += " ((CASE D.dok_Typ WHEN 14 THEN -1 ELSE 1 END) * (CASE WHEN D.dok_Typ IN (1, 2) AND D.dok_Podtyp = 2 THEN (PDO.ob_Znak * ROUND((PD.ob_WartVat + PDO.ob_WartVat) / D.dok_WalutaKurs, 2)) ELSE (PD.ob_Znak * ROUND(PD.ob_WartVat / D.dok_WalutaKurs, 2)) END)) AS VAT_WALUTA,";
			sql += " PD.ob_Akcyza AS AKCYZA, PD.ob_AkcyzaKwota AS KWOTA_AKCYZY, PD.ob_TowRodzaj AS RODZAJ_ARTYKULU,";
			sql += " tw_Nazwa AS NAZWA_ARTYKULU, tw_PodstKodKresk  AS KOD_KRESKOWY, tw_Symbol AS INDEKS_KATALOGOWY, tw_KodTowaru AS KOD_CN, tw_IdGrupa AS ID_KATEGORII, grt_Nazwa AS NAZWA_KATEGORII,";
			sql += " HODB.adrh_Symbol AS ODB_KOD_KONTRAHENTA, HODB.adrh_Nazwa AS ODB_NAZWA, HODB.adrh_NazwaPelna AS ODB_NAZWA_PELNA, HODB.adrh_Kod AS ODB_KOD_POCZTOWY, HODB.adrh_Miejscowosc AS ODB_MIEJSCOWOSC, HODB.adrh_Adres AS ODB_ULICA_LOKAL,";
			sql += " HODB.adrh_NIP AS ODB_NIP, PODB.pa_KodPanstwaISO AS ODB_SYMBOL_KRAJU_KONTRAHENTA, GODB.grk_Nazwa AS ODB_NAZWA_GRUPY, KODB.kh_Rodzaj AS ODB_RODZAJ, KODB.kh_IdGrupa AS ODB_ID_GRUPY, PODB.pa_CzlonekUE AS ODB_CZY_KONTRAHENT_UE,";
			sql += " KODB.kh_NrAnalitykaD AS ODB_ANALITYKAD, KODB.kh_NrAnalitykaO AS ODB_ANALITYKAO, KPLAT.kh_NrAnalitykaD AS PLAT_ANALITYKAD, KPLAT.kh_NrAnalitykaO AS PLAT_ANALITYKAO,";
			sql += " HPLAT.adrh_Symbol AS PLAT_KOD_KONTRAHENTA, HPLAT.adrh_Nazwa AS PLAT_NAZWA, HPLAT.adrh_NazwaPelna AS PLAT_NAZWA_PELNA, HPLAT.adrh_Kod AS PLAT_KOD_POCZTOWY, HPLAT.adrh_Miejscowosc AS PLAT_MIEJSCOWOSC, HPLAT.adrh_Adres AS PLAT_ULICA_LOKAL,";
			sql += " HPLAT.adrh_NIP AS PLAT_NIP, PPLAT.pa_KodPanstwaISO AS PLAT_SYMBOL_KRAJU_KONTRAHENTA, GPLAT.grk_Nazwa AS PLAT_NAZWA_GRUPY, KPLAT.kh_Rodzaj AS PLAT_RODZAJ, KPLAT.kh_IdGrupa AS PLAT_ID_GRUPY, PPLAT.pa_CzlonekUE AS PLAT_CZY_KONTRAHENT_UE,";
			// The document purchase value is taken as an absolute value, while the position
			// purchase value keeps its sign.
			sql += " ABS(D.dok_WartMag) AS DOK_WARTOSC_ZAKUPU, PD.ob_WartMag AS POZ_WARTOSC_ZAKUPU,";
			// The card and credit names join only when the matching amount is positive, so
			// documents without such a payment get empty strings through ISNULL.
			sql += " ISNULL(fpKarta.fp_Nazwa, '') AS PLAT_KARTA, ISNULL(fpKredyt.fp_Nazwa, '') AS PLAT_KREDYT, ISNULL(PWYS.pa_KodPanstwaISO, '') AS TRANSAKCJA_TRANSGRANICZNA_SYMBOL_KRAJU, ISNULL(KAT.kat_Nazwa, '') AS KATEGORIA";
			sql += " {0}";
			sql += " FROM dok__Dokument D";
			sql += " LEFT JOIN adr_Historia HODB ON D.dok_OdbiorcaAdreshId = HODB.adrh_Id";
			sql += " LEFT JOIN adr__Ewid EODB ON HODB.adrh_IdAdresu = EODB.adr_Id";
			sql += " LEFT JOIN kh__Kontrahent KODB ON EODB.adr_IdObiektu = KODB.kh_Id";
			sql += " LEFT JOIN sl_Panstwo PODB ON HODB.adrh_IdPanstwo = PODB.pa_Id";
			sql += " LEFT JOIN sl_GrupaKh GODB ON KODB.kh_IdGrupa = GODB.grk_Id";
			sql += " LEFT JOIN adr_Historia HPLAT ON D.dok_PlatnikAdreshId = HPLAT.adrh_Id";
			sql += " LEFT JOIN adr__Ewid EPLAT ON HPLAT.adrh_IdAdresu = EPLAT.adr_Id";
			sql += " LEFT JOIN kh__Kontrahent KPLAT ON EPLAT.adr_IdObiektu = KPLAT.kh_Id";
			sql += " LEFT JOIN sl_Panstwo PPLAT ON HPLAT.adrh_IdPanstwo = PPLAT.pa_Id";
			sql += " LEFT JOIN sl_GrupaKh GPLAT ON KPLAT.kh_IdGrupa = GPLAT.grk_Id";
			sql += " LEFT JOIN sl_Panstwo PWYS ON D.dok_IdPanstwaKonsumenta = PWYS.pa_Id";
			sql += " LEFT JOIN sl_Kategoria KAT ON D.dok_KatId = KAT.kat_Id";
			// These inner joins drop documents that have no warehouse or no positions. Every other
			// join is LEFT, so a missing contractor, product or country leaves NULL columns
			// instead of removing the row.
			sql += " INNER JOIN sl_Magazyn ON D.dok_MagId = sl_Magazyn.mag_Id";
			// Joining positions multiplies rows: a document with three positions yields three
			// consecutive rows, which the export loop regroups by ID_DOKUMENTU_ORYG.
			sql += " INNER JOIN dok_Pozycja AS PD ON D.dok_Id = PD.ob_DokHanId";
			sql += " LEFT JOIN tw__Towar ON PD.ob_TowId = tw__Towar.tw_Id";
			sql += " LEFT JOIN sl_GrupaTw ON tw_IdGrupa = sl_GrupaTw.grt_Id";
			sql += " LEFT JOIN sl_FormaPlatnosci as fpKarta ON D.dok_KartaId = fpKarta.fp_Id AND D.dok_KwKarta > 0";
			sql += " LEFT JOIN sl_FormaPlatnosci as fpKredyt ON D.dok_KredytId = fpKredyt.fp_Id AND D.dok_KwKredyt > 0";
			sql += " LEFT JOIN dok__Dokument ORGD ON D.dok_DoDokId = ORGD.dok_Id";
			// PDO is the position that PD points to through ob_DoId. ORGD is the document D points
			// to; the purchase correction cases take original numbers from it.
			sql += " LEFT JOIN dok_Pozycja AS PDO ON PD.ob_DoId = PDO.ob_Id";
			sql += " {1}";
			// Both bounds are day-only text literals, so the range runs from midnight of dataOd to
			// midnight of dataDo, both included, as the server reads them.
			sql += string.Format(" WHERE (D.dok_DataWyst BETWEEN '{0}' AND '{1}')", dataOd.ToString("dd-MM-yyyy"), dataDo.ToString("dd-MM-yyyy"));
			// Unless already exported records are wanted, only documents with dok_StatusKsieg = 0
			// are taken; PotwierdzDokumentySGT later sets the flag to 1.
			if (!getExported)
			{
				sql += " AND (D.dok_StatusKsieg = 0)";
			}
			// idMagazynow is a comma list of integer ids from the checked warehouses, e.g. "1,4";
			// an empty string adds no warehouse filter.
			if (!string.IsNullOrEmpty(idMagazynow))
				sql += string.Format(" AND (D.dok_MagId IN ({0}))", idMagazynow);
			sql += " {2}";

			// Ordering by document id keeps all position rows of one document next to each other,
			// which the idBiezacy grouping in cmdExportDef_Click depends on.
			sql += " ORDER BY D.dok_Id";

			return sql;
		}

		/// <summary>
		/// Template for the change report: lists the numbers of documents in the range whose
		/// dok_StatusKsieg is 2. {0} takes the per-type conditions, and deletePrefiks wraps the
		/// number in dbo.fnNr_UsunMnemonik.
		/// </summary>
		private string DokHandloweReportSGT(DateTime dataOd, DateTime dataDo, string idMagazynow, bool deletePrefiks)
		{
			var przedrostek = deletePrefiks ? "dbo.fnNr_UsunMnemonik(dok_NrPelny)" : "dok_NrPelny";
			var sql = "SELECT " + przedrostek + " AS w_Numer FROM dok__Dokument";
			sql += string.Format(" WHERE (dok_DataWyst BETWEEN '{0}' AND '{1}')", dataOd.ToString("dd-MM-yyyy"), dataDo.ToString("dd-MM-yyyy"));
			sql += " AND (dok_StatusKsieg = 2)";
			if (!string.IsNullOrEmpty(idMagazynow))
				sql += string.Format(" AND (dok_MagId IN ({0}))", idMagazynow);
			sql += " {0}";

			sql += " ORDER BY dok_Id";

			return sql;
		}

		/// <summary>
		/// Builds and runs the query for one document type code from 1 to 23, matching the ids in
		/// PobierzSlownikiSGT. Each case sets the extra columns, joins and conditions for the
		/// DokHandloweSGT or DokKasoweSGT template and returns the rows in a ModelZestaw with an
		/// empty Exported list.
		/// </summary>
		private ModelZestaw PobierzZestawSGT(int typZestawu, DateTime dataOd, DateTime dataDo, string idMagazynow, string idKas, string idRach, bool getExported, bool detalistaPAi, bool detalistaFS, bool deletePrefiks)
		{
			var rodzaj = string.Empty;
			var join = string.Empty;
			var where = string.Empty;
			var sql = string.Empty;

			// Turns each set flag into a label followed by a space, then trims the last space;
			// e.g. doj_SW = 1 and doj_MPP = 1 give "SW MPP", and no flags give an empty string.
			// Documents with no flag row count as 0 through ISNULL.
			var flagsToStr = "RTRIM(CASE WHEN ISNULL(doj_SW, 0) = 1 THEN 'SW ' ELSE '' END + CASE WHEN ISNULL(doj_EE, 0) = 1 THEN 'EE ' ELSE '' END + CASE WHEN ISNULL(doj_TP, 0) = 1 THEN 'TP ' ELSE '' END + CASE WHEN ISNULL(doj_TT_WNT, 0) = 1 THEN 'TT_WNT ' ELSE '' END + CASE WHEN ISNULL(doj_TT_D, 0) = 1 THEN 'TT_D ' ELSE '' END + CASE WHEN ISNULL(doj_MR_T, 0) = 1 THEN 'MR_T ' ELSE '' END + CASE WHEN ISNULL(doj_MR_UZ, 0) = 1 THEN 'MR_UZ ' ELSE '' END + CASE WHEN ISNULL(doj_I_42, 0) = 1 THEN 'I_42 ' ELSE '' END + CASE WHEN ISNULL(doj_I_63, 0) = 1 THEN 'I_63 ' ELSE '' END + CASE WHEN ISNULL(doj_B_SPV, 0) = 1 THEN 'B_SPV ' ELSE '' END + CASE WHEN ISNULL(doj_B_SPV_DOSTAWA, 0) = 1 THEN 'B_SPV_DOSTAWA ' ELSE '' END + CASE WHEN ISNULL(doj_B_MPV_PROWIZJA, 0) = 1 THEN 'B_MPV_PROWIZJA ' ELSE '' END + CASE WHEN ISNULL(doj_MPP, 0) = 1 THEN 'MPP ' ELSE '' END + CASE WHEN ISNULL(doj_GTU1, 0) = 1 THEN 'GTU_01 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU2, 0) = 1 THEN 'GTU_02 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU3, 0) = 1 THEN 'GTU_03 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU4, 0) = 1 THEN 'GTU_04 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU5, 0) = 1 THEN 'GTU_05 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU6, 0) = 1 THEN 'GTU_06 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU7, 0) = 1 THEN 'GTU_07 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU8, 0) = 1 THEN 'GTU_08 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU9, 0) = 1 THEN 'GTU_09 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU10, 0) = 1 THEN 'GTU_10 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU11, 0) = 1 THEN 'GTU_11 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU12, 0) = 1 THEN 'GTU_12 ' ELSE '' END + CASE WHEN ISNULL(doj_GTU13, 0) = 1 THEN 'GTU_13 ' ELSE '' END)";

			switch (typZestawu)
			{
				case 1:
					// The export loop copies constant columns such as DOK_TYP, ZAKUP_SPRZEDAZ and
					// CZY_KOREKTA into the header unchanged. The subtype sets the advance and
					// final invoice flags.
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'FUE' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 4 THEN '1' ELSE '0' END) AS CZY_FAKTURA_ZALICZKOWA,(CASE WHEN D.dok_Podtyp = 5 THEN '1' ELSE '0' END) AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					// The JPK flag columns read by flagsToStr come from this join, so every case
					// that uses flagsToStr must include it.
					join = " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 2 AND D.dok_Podtyp IN(0,2,4,5) AND D.dok_RodzajOperacjiVat = 2";
					// The three fragments fill {0}, {1} and {2} of the template in that order.
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 2:
					// Correction types also select the corrected document's number as NR_DOK_ORYG.
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_DOK_ORYG,'FUEk' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'1' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA,'0' AS CZY_FAKTURA_KONCOWA,";
					// DP is the corrected document. CZY_KOREKTA_FZAL_KONCOWEJ is '1' only for
					// subtype 0 corrections whose base document has type 2 and subtype 5.
					rodzaj += "(CASE WHEN D.dok_Podtyp = 2 THEN '1' ELSE '0' END) AS CZY_KOREKTA_FZAL, (CASE WHEN D.dok_Podtyp = 0 AND ISNULL(DP.dok_Typ, 0) = 2 AND ISNULL(DP.dok_Podtyp,0) = 5 THEN '1' ELSE '0' END) AS CZY_KOREKTA_FZAL_KONCOWEJ,";
					rodzaj += " CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					// This case needs DP for the flag above, so it adds that join ahead of the JPK
					// join.
					join = " LEFT JOIN dok__Dokument DP ON D.dok_DoDokId=DP.dok_Id";
					join += " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 6 AND D.dok_Podtyp IN(0,2) AND D.dok_RodzajOperacjiVat = 2";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 3:
					// Same layout as case 1; only DOK_TYP, POTWIERDZONY_UE and the
					// dok_RodzajOperacjiVat value in the filter differ.
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'FV' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 4 THEN '1' ELSE '0' END) AS CZY_FAKTURA_ZALICZKOWA,(CASE WHEN D.dok_Podtyp = 5 THEN '1' ELSE '0' END) AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 2 AND D.dok_Podtyp IN(0,2,4,5) AND D.dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 4:
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_DOK_ORYG,'FVk' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'1' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA,'0' AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 2 THEN '1' ELSE '0' END) AS CZY_KOREKTA_FZAL, (CASE WHEN D.dok_Podtyp = 0 AND ISNULL(DP.dok_Typ,0) = 2 AND ISNULL(DP.dok_Podtyp,0) = 5 THEN '1' ELSE '0' END) AS CZY_KOREKTA_FZAL_KONCOWEJ,";
					rodzaj += " CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok__Dokument DP ON D.dok_DoDokId=DP.dok_Id";
					join += " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 6 AND D.dok_Podtyp IN(0,1,2) AND D.dok_RodzajOperacjiVat = 0";
					// The filter of this case admits subtypes 0, 1 and 2, while case 2 admits only
					// 0 and 2.
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 5:
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'FVW' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 4 THEN '1' ELSE '0' END) AS CZY_FAKTURA_ZALICZKOWA,(CASE WHEN D.dok_Podtyp = 5 THEN '1' ELSE '0' END) AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 2 AND D.dok_Podtyp IN(0,2,4,5) AND D.dok_RodzajOperacjiVat = 12";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 6:
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'FW' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 4 THEN '1' ELSE '0' END) AS CZY_FAKTURA_ZALICZKOWA,(CASE WHEN D.dok_Podtyp = 5 THEN '1' ELSE '0' END) AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 2 AND D.dok_Podtyp IN(0,2,4,5) AND D.dok_RodzajOperacjiVat = 1";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 7:
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'FV' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 4 THEN '1' ELSE '0' END) AS CZY_FAKTURA_ZALICZKOWA,(CASE WHEN D.dok_Podtyp = 5 THEN '1' ELSE '0' END) AS CZY_FAKTURA_KONCOWA,";
					// KOD_VAT_PROC is the literal '-- ' here instead of the position rate, so
					// every position of such a document falls into one VAT entry with that code.
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, '-- ' AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 2 AND D.dok_Podtyp IN(0,2,4,5) AND D.dok_RodzajOperacjiVat = 6";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 8:
					// Purchase cases use the supplier's original number dok_NrPelnyOryg as NUMER,
					// with no prefix option. They need no JPK join, because
					// RODZAJ_TRANSAKCJI_HANDLOWEJ is an empty literal.
					rodzaj = ",D.dok_NrPelnyOryg AS NUMER, '' AS NR_DOK_ORYG,'FZ' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'Z' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'P' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 1 AND D.dok_Podtyp IN(0, 2) AND D.dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 9:
					// Purchase corrections take the corrected document's original number from
					// ORGD, or an empty string when there is none.
					rodzaj = ",D.dok_NrPelnyOryg AS NUMER, ISNULL(ORGD.dok_NrPelnyOryg, '') AS NR_DOK_ORYG,'FZk' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'Z' AS ZAKUP_SPRZEDAZ,'1' AS CZY_KOREKTA,'P' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 5 AND D.dok_Podtyp IN(0) AND D.dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 10:
					rodzaj = ",D.dok_NrPelnyOryg AS NUMER, '' AS NR_DOK_ORYG,'FZUE' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'Z' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'P' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 1 AND D.dok_Podtyp IN(0,2) AND D.dok_RodzajOperacjiVat = 2";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 11:
					rodzaj = ",D.dok_NrPelnyOryg AS NUMER, ISNULL(ORGD.dok_NrPelnyOryg, '') AS NR_DOK_ORYG,'FZUEk' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'Z' AS ZAKUP_SPRZEDAZ,'1' AS CZY_KOREKTA,'P' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 5 AND D.dok_Podtyp IN(0) AND D.dok_RodzajOperacjiVat = 2";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 12:
					// Type 14 rows are negated in the value columns of DokHandloweSGT; this case
					// reports them as corrections, with the original number as NR_DOK_ORYG.
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, D.dok_NrPelnyOryg AS NR_DOK_ORYG,'PR' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'1' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 14 AND D.dok_Podtyp IN(0) AND D.dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 13:
					// Mixes types 1 and 5: type 1 rows get CZY_KOREKTA '0' and no original number,
					// while type 5 rows get '1' and the ORGD number.
					rodzaj = ",D.dok_NrPelnyOryg AS NUMER, (CASE WHEN D.dok_Typ = 1 THEN '' ELSE ISNULL(ORGD.dok_NrPelnyOryg, '') END) AS NR_DOK_ORYG,'FZ' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'Z' AS ZAKUP_SPRZEDAZ, (CASE WHEN D.dok_Typ = 1 THEN '0' ELSE '1' END) AS CZY_KOREKTA,'P' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ IN (1,5) AND D.dok_Podtyp IN(0,2) AND D.dok_RodzajOperacjiVat = 1";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 14:
					rodzaj = ",D.dok_NrPelnyOryg AS NUMER, '' AS NR_DOK_ORYG,'FZW' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'Z' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'P' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 1 AND D.dok_Podtyp IN(0,2) AND D.dok_RodzajOperacjiVat = 4";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 15:
					rodzaj = ",D.dok_NrPelnyOryg AS NUMER, '' AS NR_DOK_ORYG,'FZ' AS DOK_TYP,'1' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'Z' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'P' AS RODZAJ_POZYCJI,";
					// As in case 7, KOD_VAT_PROC is the literal '-- ', so all positions share one
					// VAT entry.
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA, '0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, '-- ' AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 1 AND D.dok_Podtyp IN(0,2) AND D.dok_RodzajOperacjiVat = 6";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 16:
					// Finance cases use the DokKasoweSGT template, whose {1} sits right after FROM
					// nz__Finanse AS FIN, so the join refers to the FIN alias. STRONA and
					// STRONA_PRZECIWNA are swapped between the receipt and payout cases.
					rodzaj = ",'' AS NUMER_RACHUNKU,ks_Symbol AS SYMBOL_KASY," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(nzf_NumerPelny)" : "nzf_NumerPelny") + " AS NUMER,'KP' AS DOK_TYP,'F' AS RODZAJ_DOK,'i' AS ZAKUP_SPRZEDAZ,'MA' AS STRONA,'WN' AS STRONA_PRZECIWNA";
					join = " INNER JOIN dks_Kasa AS KAS ON FIN.nzf_IdKasy = KAS.ks_Id";
					where = " AND nzf_Typ = 17";
					// idKas is a comma list of register ids; an empty list adds no register
					// filter.
					if (!string.IsNullOrEmpty(idKas))
						where += string.Format(" AND (nzf_IdKasy IN ({0}))", idKas);
					sql = string.Format(DokKasoweSGT(dataOd, dataDo, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 17:
					rodzaj = ",'' AS NUMER_RACHUNKU,ks_Symbol AS SYMBOL_KASY," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(nzf_NumerPelny)" : "nzf_NumerPelny") + " AS NUMER,'KW' AS DOK_TYP,'F' AS RODZAJ_DOK,'i' AS ZAKUP_SPRZEDAZ,'WN' AS STRONA,'MA' AS STRONA_PRZECIWNA";
					join = " INNER JOIN dks_Kasa AS KAS ON FIN.nzf_IdKasy = KAS.ks_Id";
					where = " AND nzf_Typ = 18";
					if (!string.IsNullOrEmpty(idKas))
						where += string.Format(" AND (nzf_IdKasy IN ({0}))", idKas);
					sql = string.Format(DokKasoweSGT(dataOd, dataDo, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 18:
					// NUMER is built from the record id here, e.g. nzf_Id 42 gives "BP 42"; the
					// account number comes from the account history row.
					rodzaj = ",rbh_Numer AS NUMER_RACHUNKU,'' AS SYMBOL_KASY,('BP ' + CAST(nzf_Id AS NVARCHAR(30))) AS NUMER,'BP' AS DOK_TYP,'F' AS RODZAJ_DOK,'i' AS ZAKUP_SPRZEDAZ,'MA' AS STRONA,'WN' AS STRONA_PRZECIWNA";
					join = " INNER JOIN rb_RachBankowyHistoria AS RBH ON FIN.nzf_IdRachunkuHist = RBH.rbh_Id";
					where = " AND nzf_Typ = 19";
					// Bank cases filter on idRach instead of idKas.
					if (!string.IsNullOrEmpty(idRach))
						where += string.Format(" AND (nzf_IdRachunku IN ({0}))", idRach);
					sql = string.Format(DokKasoweSGT(dataOd, dataDo, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 19:
					rodzaj = ",rbh_Numer AS NUMER_RACHUNKU,'' AS SYMBOL_KASY,('BW ' + CAST(nzf_Id AS NVARCHAR(30))) AS NUMER,'BW' AS DOK_TYP,'F' AS RODZAJ_DOK,'i' AS ZAKUP_SPRZEDAZ,'WN' AS STRONA,'MA' AS STRONA_PRZECIWNA";
					join = " INNER JOIN rb_RachBankowyHistoria AS RBH ON FIN.nzf_IdRachunkuHist = RBH.rbh_Id";
					where = " AND nzf_Typ = 20";
					if (!string.IsNullOrEmpty(idRach))
						where += string.Format(" AND (nzf_IdRachunku IN ({0}))", idRach);
					sql = string.Format(DokKasoweSGT(dataOd, dataDo, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 20:
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'FV' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA,";
					// The description is the linked document number with 'PAR ' in front, in place
					// of the document remarks.
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, ('PAR ' + " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + ") AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 2 AND D.dok_Podtyp = 1 AND D.dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 21:
					// Takes every type 21 document, whatever its subtype or VAT operation kind.
					// RODZAJ_TRANSAKCJI_HANDLOWEJ stays empty, so no JPK join is needed.
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'PR' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA, '0' AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += "'' AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = "";
					where = " AND D.dok_Typ = 21";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 22:
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, '' AS NR_DOK_ORYG,'FVW' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'0' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 4 THEN '1' ELSE '0' END) AS CZY_FAKTURA_ZALICZKOWA,(CASE WHEN D.dok_Podtyp = 5 THEN '1' ELSE '0' END) AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "'0' AS CZY_KOREKTA_FZAL, '0' AS CZY_KOREKTA_FZAL_KONCOWEJ, CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					// This is the only case that fills TRANSAKCJA_TRANSGRANICZNA ('OSS'). The
					// export loop then attaches a cross-border block with the consumer country to
					// each position and VAT entry.
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, 'OSS' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 2 AND D.dok_Podtyp IN(0,2,4,5) AND D.dok_RodzajOperacjiVat = 23";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };

				case 23:
					rodzaj = "," + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_NrPelny)" : "D.dok_NrPelny") + " AS NUMER, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_DOK_ORYG,'FVWk' AS DOK_TYP,'0' AS POTWIERDZONY_UE,'H' AS RODZAJ_DOK,'S' AS ZAKUP_SPRZEDAZ,'1' AS CZY_KOREKTA,'R' AS RODZAJ_POZYCJI,";
					rodzaj += "'0' AS CZY_FAKTURA_ZALICZKOWA,'0' AS CZY_FAKTURA_KONCOWA,";
					rodzaj += "(CASE WHEN D.dok_Podtyp = 2 THEN '1' ELSE '0' END) AS CZY_KOREKTA_FZAL, (CASE WHEN D.dok_Podtyp = 0 AND ISNULL(DP.dok_Typ,0) = 2 AND ISNULL(DP.dok_Podtyp,0) = 5 THEN '1' ELSE '0' END) AS CZY_KOREKTA_FZAL_KONCOWEJ,";
					rodzaj += " CAST(PD.ob_VatProc AS INT) AS KOD_VAT_PROC, " + (deletePrefiks ? "dbo.fnNr_UsunMnemonik(D.dok_DoDokNrPelny)" : "D.dok_DoDokNrPelny") + " AS NR_PODSTAWY, D.dok_Uwagi AS OPIS_DOK,";
					rodzaj += flagsToStr + " AS RODZAJ_TRANSAKCJI_HANDLOWEJ, '' AS TRANSAKCJA_TRANSGRANICZNA";
					join = " LEFT JOIN dok__Dokument DP ON D.dok_DoDokId=DP.dok_Id";
					join += " LEFT JOIN dok_OznaczeniaJpkVat AS JPK ON D.dok_Id = JPK.doj_IdDokumentu";
					where = " AND D.dok_Typ = 6 AND D.dok_Podtyp IN(0,1,2) AND D.dok_RodzajOperacjiVat = 23";
					sql = string.Format(DokHandloweSGT(dataOd, dataDo, idMagazynow, getExported, detalistaPAi, detalistaFS), rodzaj, join, where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql), Exported = new List<int>() };
			}
			// Reached only for codes outside 1 to 23; PobierzZestaw passes the null on, and the
			// export loop skips it.
			return null;
		} //PobierzZestawSGT

		/// <summary>
		/// Builds the change-report query for each type; it returns numbers only, with no Exported
		/// list. Codes 18 and 19 have no case and yield null, so bank records never appear in the
		/// report. Some filters differ from the export ones, e.g. case 3 also takes type 4 and case
		/// 8 also type 3.
		/// </summary>
		private ModelZestaw PobierzZestawReportSGT(int typZestawu, DateTime dataOd, DateTime dataDo, string idMagazynow, string idKas, bool deletePrefiks)
		{
			var where = string.Empty;
			var sql = string.Empty;

			switch (typZestawu)
			{
				case 1:
					where = " AND dok_Typ = 2 AND dok_Podtyp IN(0,2,4,5) AND dok_RodzajOperacjiVat = 2";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 2:
					where = " AND dok_Typ = 6 AND dok_Podtyp IN(0,1,2) AND dok_RodzajOperacjiVat = 2";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 3:
					where = " AND dok_Typ IN (2, 4) AND dok_Podtyp IN(0,2,4,5) AND dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 4:
					where = " AND dok_Typ = 6 AND dok_Podtyp IN(0,1,2) AND dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 5:
					where = " AND dok_Typ = 2 AND dok_Podtyp IN(0,2,4,5) AND dok_RodzajOperacjiVat = 12";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 6:
					where = " AND dok_Typ = 2 AND dok_Podtyp IN(0,2,4,5) AND dok_RodzajOperacjiVat = 1";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 7:
					where = " AND dok_Typ = 2 AND dok_Podtyp IN(0,2,4,5) AND dok_RodzajOperacjiVat = 6";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 8:
					where = " AND dok_Typ IN (1, 3) AND dok_Podtyp IN(0, 2) AND dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 9:
					where = " AND dok_Typ = 5 AND dok_Podtyp IN(0,1) AND dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 10:
					where = " AND dok_Typ = 1 AND dok_Podtyp IN(0,2) AND dok_RodzajOperacjiVat = 2";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 11:
					where = " AND dok_Typ = 5 AND dok_Podtyp IN(0,1) AND dok_RodzajOperacjiVat = 2";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 12:
					where = " AND dok_Typ = 14 AND dok_Podtyp IN(0) AND dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 13:
					where = " AND dok_Typ IN (1,5) AND dok_Podtyp IN(0,1,2) AND dok_RodzajOperacjiVat = 1";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 14:
					where = " AND dok_Typ = 1 AND dok_Podtyp IN(0,2) AND dok_RodzajOperacjiVat = 4";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 15:
					where = " AND dok_Typ = 1 AND dok_Podtyp IN(0,2) AND dok_RodzajOperacjiVat = 6";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				// Cash cases use DokKasoweReportSGT, which applies idKas itself.
				case 16:
					where = " AND nzf_Typ = 17";
					sql = string.Format(DokKasoweReportSGT(dataOd, dataDo, idKas, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 17:
					where = " AND nzf_Typ = 18";
					sql = string.Format(DokKasoweReportSGT(dataOd, dataDo, idKas, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 20:
					where = " AND dok_Typ = 2 AND dok_Podtyp = 1 AND dok_RodzajOperacjiVat = 0";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 21:
					where = " AND dok_Typ = 21";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 22:
					where = " AND dok_Typ = 2 AND dok_Podtyp IN(0,2,4,5) AND dok_RodzajOperacjiVat = 23";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };

				case 23:
					where = " AND dok_Typ = 6 AND dok_Podtyp IN(0,1,2) AND dok_RodzajOperacjiVat = 23";
					sql = string.Format(DokHandloweReportSGT(dataOd, dataDo, idMagazynow, deletePrefiks), where);
					return new ModelZestaw { IsFinancial = false, dvDataView = DataInterface.GetDataView(_connection, sql) };
			}
			return null;
		}

		/// <summary>
		/// Template for cash and bank records: one row per finance record, newest id first. It uses
		/// the same scheme as DokHandloweSGT ({0} columns, {1} joins, {2} conditions), except that
		/// {1} sits directly after the FROM table.
		/// </summary>
		private string DokKasoweSGT(DateTime dataOd, DateTime dataDo, bool getExported, bool detalistaPAi, bool detalistaFS)
		{
			// Finance records linked through DOK to a retail document count as anonymous retail
			// and get contractor id 0. ISNULL keeps records with no linked document outside the
			// condition.
			var warunekDetalista = "(ISNULL(DOK.dok_Typ, 0) = 21 AND ISNULL(DOK.dok_Podtyp, 0) = 0)";
			if (detalistaFS)
				warunekDetalista += " OR (ISNULL(DOK.dok_Typ, 0) IN (2, 6) AND ISNULL(KPLAT.kh_Osoba, 0) = 1)";
			if (detalistaPAi)
				warunekDetalista += " OR (ISNULL(DOK.dok_Typ, 0) = 21 AND ISNULL(DOK.dok_Podtyp, 0) = 2)";


			var sql = "SELECT nzf_Id AS ID_DOKUMENTU_ORYG, nzf_Tytulem AS OPIS_DOK, nzf_IdKasy AS ID_KASY, (CASE WHEN (" + warunekDetalista + ") THEN 0 ELSE ISNULL(nzf_IdHistoriiAdresu, 0) END) AS ID_KONTRAHENTA,";
			sql += " nzf_IdRachunkuHist AS ID_RACHUNKU, nzf_IdWaluty AS SYM_WAL, nzf_Transfer AS TRANSFER, nzf_TypObiektu AS TYP_OBIEKTU,";
			sql += " (convert(int, convert(datetime, convert(varchar(20), nzf_Data, 101), 101)) + 36163) AS DATA, nzf_Wartosc AS WARTOSC, nzf_WartoscWaluta AS WARTOSC_WAL,";
			// ISNULL replaces missing address, country and group data with empty values, so
			// records without a contractor still produce usable columns.
			sql += " ISNULL(HPLAT.adrh_Symbol, '') AS PLAT_KOD_KONTRAHENTA, ISNULL(HPLAT.adrh_Nazwa, '') AS PLAT_NAZWA, ISNULL(HPLAT.adrh_NazwaPelna, '') AS PLAT_NAZWA_PELNA, ISNULL(HPLAT.adrh_Kod, '') AS PLAT_KOD_POCZTOWY,";
			sql += " ISNULL(HPLAT.adrh_Miejscowosc, '') AS PLAT_MIEJSCOWOSC, ISNULL(HPLAT.adrh_Adres, '') AS PLAT_ULICA_LOKAL, ISNULL(HPLAT.adrh_NIP, '') AS PLAT_NIP, ISNULL(PPLAT.pa_KodPanstwaISO, '') AS PLAT_SYMBOL_KRAJU_KONTRAHENTA,";
			sql += " ISNULL(GPLAT.grk_Nazwa, '') AS PLAT_NAZWA_GRUPY, ISNULL(KPLAT.kh_Rodzaj, '') AS PLAT_RODZAJ, ISNULL(KPLAT.kh_IdGrupa, '') AS PLAT_ID_GRUPY, ISNULL(PPLAT.pa_CzlonekUE, '') AS PLAT_CZY_KONTRAHENT_UE, ISNULL(KAT.kat_Nazwa, '') AS KATEGORIA";
			sql += " {0}";
			sql += " FROM nz__Finanse AS FIN";
			sql += " {1}";
			sql += " LEFT JOIN adr_Historia HPLAT ON FIN.nzf_IdHistoriiAdresu = HPLAT.adrh_Id";
			sql += " LEFT JOIN adr__Ewid EPLAT ON HPLAT.adrh_IdAdresu = EPLAT.adr_Id";
			sql += " LEFT JOIN kh__Kontrahent KPLAT ON EPLAT.adr_IdObiektu = KPLAT.kh_Id";
			sql += " LEFT JOIN sl_Panstwo PPLAT ON HPLAT.adrh_IdPanstwo = PPLAT.pa_Id";
			sql += " LEFT JOIN sl_GrupaKh GPLAT ON KPLAT.kh_IdGrupa = GPLAT.grk_Id";
			sql += " LEFT JOIN sl_Kategoria KAT ON FIN.nzf_IdKategorii = KAT.kat_Id";
			sql += " LEFT JOIN dok__Dokument DOK ON FIN.nzf_IdDokumentAuto = DOK.dok_Id";
			sql += string.Format(" WHERE (nzf_Data BETWEEN '{0}' AND '{1}')", dataOd.ToString("dd-MM-yyyy"), dataDo.ToString("dd-MM-yyyy"));
			if (!getExported)
			{
				// Already imported records (nzf_Import other than 0) are left out unless they were
				// requested.
				sql += " AND (FIN.nzf_Import = 0)";
			}
			sql += " {2}";

			sql += " ORDER BY nzf_Id DESC";

			return sql;
		}

		/// <summary>
		/// Change report for finance records with nzf_Import = 2, optionally limited to the given
		/// registers; {0} receives the type condition.
		/// </summary>
		private string DokKasoweReportSGT(DateTime dataOd, DateTime dataDo, string idKas, bool deletePrefiks)
		{
			var przedrostek = deletePrefiks ? "dbo.fnNr_UsunMnemonik(nzf_NumerPelny)" : "nzf_NumerPelny";
			var sql = "SELECT " + przedrostek + " AS w_Numer FROM nz__Finanse";
			sql += string.Format(" WHERE (nzf_Data BETWEEN '{0}' AND '{1}')", dataOd.ToString("dd-MM-yyyy"), dataDo.ToString("dd-MM-yyyy"));
			sql += " AND (nzf_Import = 2)";
			if (!string.IsNullOrEmpty(idKas))
				sql += string.Format(" AND (nzf_IdKasy IN ({0}))", idKas);
			sql += " {0}";

			sql += " ORDER BY nzf_Id DESC";

			return sql;
		}

		/// <summary>
		/// Template for the spreadsheet source. It maps the sheet's columns onto the same names the
		/// database finance query produces, so the export loop can treat both sources alike. Here
		/// {0} is the sheet name, {1} the extra columns and {2} the extra conditions.
		/// </summary>
		private string DokKasoweFile(DateTime dataOd, DateTime dataDo)
		{
			// The text '!NIEOKREŚLONY!' in Podmiot becomes contractor id '0' with empty names,
			// which the export loop maps to the Detalista contractor; an empty Podmiot becomes an
			// empty id.
			var sql = "SELECT [Lp] AS ID_DOKUMENTU_ORYG, (IIF([Podmiot] = '!NIEOKREŚLONY!', '0', IIF(ISNULL([Podmiot]), '', [Podmiot]))) AS ID_KONTRAHENTA, [Opis] AS OPIS_DOK, [Rejestr] AS ID_KASY,";
			// TRANSFER is always 'False' and TYP_OBIEKTU is always 1 for file rows;
			// FormatDokKasoweFile may change TYP_OBIEKTU afterwards. DATA is a DATEDIFF day count
			// from a fixed base date.
			sql += " 0 AS ID_RACHUNKU, [Waluta rozliczenia] AS SYM_WAL, 'False' AS TRANSFER, 1 AS TYP_OBIEKTU, DATEDIFF('D', '1800-12-28', [Data operacji]) AS DATA, ";
			sql += " (IIF([Podmiot] = '!NIEOKREŚLONY!', '', IIF(ISNULL([Podmiot]), '', [Podmiot]))) AS PLAT_KOD_KONTRAHENTA, (IIF([Podmiot] = '!NIEOKREŚLONY!', '', IIF(ISNULL([Nazwa]), '', [Nazwa]))) AS PLAT_NAZWA,";
			sql += " (IIF([Podmiot] = '!NIEOKREŚLONY!', '', IIF(ISNULL([Nazwa]), '', [Nazwa]))) AS PLAT_NAZWA_PELNA, '' AS PLAT_KOD_POCZTOWY,";
			sql += " '' AS PLAT_MIEJSCOWOSC, '' AS PLAT_ULICA_LOKAL, IIF(ISNULL([NIP]), '', [NIP]) AS PLAT_NIP, '' AS PLAT_SYMBOL_KRAJU_KONTRAHENTA,";
			sql += " '' AS PLAT_NAZWA_GRUPY, '0' AS PLAT_RODZAJ, '' AS PLAT_ID_GRUPY, '' AS PLAT_CZY_KONTRAHENT_UE, [Rejestr] AS SYMBOL_KASY, [Numer dokumentu] AS NUMER, [Kategoria] AS KATEGORIA";
			sql += " {1}";
			sql += " FROM [{0}]";
			// Access-style #yyyy-MM-dd# date literals, with both ends included.
			sql += string.Format(" WHERE ([Data operacji] >= #{0}# AND [Data operacji] <= #{1}#)", dataOd.ToString("yyyy-MM-dd"), dataDo.ToString("yyyy-MM-dd"));
			sql += " {2}";

			return sql;
		}

		/// <summary>
		/// Runs a cash receipt (16) or payout (17) query against the first sheet of the open
		/// spreadsheet connection and normalizes the contractor columns; other codes return null.
		/// </summary>
		private ModelZestaw PobierzZestawFile(string filePath, int typZestawu, DateTime dataOd, DateTime dataDo, string idMagazynow, string idKas, string idRach)
		{
			var rodzaj = string.Empty;
			var where = string.Empty;
			var sql = string.Empty;

			DataTable sheets = _connectionFile.GetSchema("Tables");
			string tableName = sheets.Rows[0]["TABLE_NAME"].ToString();

			switch (typZestawu)
			{
				case 16:
					// Amounts are read as text with CStr, and blank cells become '0'. The
					// condition drops rows whose Przychód is empty, blank or '0', so a row holding
					// both an income and an expense appears in both sets.
					rodzaj = ", IIF(ISNULL([Przychód]), '0', CStr([Przychód])) AS WARTOSC, IIF(ISNULL([Przychód w walucie]), '0', CStr([Przychód w walucie])) AS WARTOSC_WAL, '' AS NUMER_RACHUNKU, 'KP' AS DOK_TYP,'F' AS RODZAJ_DOK,'i' AS ZAKUP_SPRZEDAZ,'MA' AS STRONA,'WN' AS STRONA_PRZECIWNA";
					where = " AND IIF(ISNULL([Przychód]) OR LTRIM(RTRIM([Przychód])) = '', '0', CStr([Przychód])) <> '0'";
					// For this source idKas holds quoted register names, e.g. 'K1','K2'.
					if (!string.IsNullOrEmpty(idKas))
						where += string.Format(" AND ([Rejestr] IN ({0}))", idKas);
					sql = string.Format(DokKasoweFile(dataOd, dataDo), tableName, rodzaj, where);
					var modelZestaw = new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connectionFile, sql), Exported = new List<int>() };
					// Applied before returning, so the export loop sees the final contractor ids.
					FormatDokKasoweFile(modelZestaw.dvDataView);
					return modelZestaw;

				case 17:
					rodzaj = ", IIF(ISNULL([Rozchód]), '0', CStr([Rozchód])) AS WARTOSC, IIF(ISNULL([Rozchód w walucie]), '0', CStr([Rozchód w walucie])) AS WARTOSC_WAL, '' AS NUMER_RACHUNKU, 'KW' AS DOK_TYP,'F' AS RODZAJ_DOK,'i' AS ZAKUP_SPRZEDAZ,'WN' AS STRONA,'MA' AS STRONA_PRZECIWNA";
					where = " AND IIF(ISNULL([Rozchód]) OR LTRIM(RTRIM([Rozchód])) = '', '0', CStr([Rozchód])) <> '0'";
					if (!string.IsNullOrEmpty(idKas))
						where += string.Format(" AND ([Rejestr] IN ({0}))", idKas);
					sql = string.Format(DokKasoweFile(dataOd, dataDo), tableName, rodzaj, where);
					var m = new ModelZestaw { IsFinancial = true, dvDataView = DataInterface.GetDataView(_connectionFile, sql), Exported = new List<int>() };
					FormatDokKasoweFile(m.dvDataView);
					return m;
			}
			return null;
		}

		/// <summary>
		/// Rewrites contractor columns in place for rows that have a contractor. Without a NIP the
		/// row's TYP_OBIEKTU becomes 2; with a NIP the id is replaced by the GetNIP form of that
		/// NIP. Either way CutToLength then cuts the id to 6 characters. Rows with id "0" are left
		/// alone for the Detalista mapping.
		/// </summary>
		private void FormatDokKasoweFile(DataView dv)
		{
			for (var i = 0; i < dv.Count; i++)
			{
				if (dv[i]["ID_KONTRAHENTA"].ToString() != "0")
				{
					if (string.IsNullOrEmpty(dv[i]["PLAT_NIP"].ToString()))
						dv[i]["TYP_OBIEKTU"] = 2;
					else
						dv[i]["ID_KONTRAHENTA"] = dv[i]["PLAT_NIP"].ToString().GetNIP();
					dv[i]["ID_KONTRAHENTA"] = dv[i]["ID_KONTRAHENTA"].ToString().CutToLength(6);
				}
			}
		}

		/// <summary>
		/// Hands off to the builder for the chosen source. The file source ignores getExported, the
		/// retail flags and the prefix option, which apply only to database columns.
		/// </summary>
		private ModelZestaw PobierzZestaw(SourceType source, int typZestawu, DateTime dataOd, DateTime dataDo, string idMagazynow, string idKas, string idRach, bool getExported, bool detalistaPAi, bool detalistaFS, bool deletePrefiks)
		{
			if (source == SourceType.SGT)
				return PobierzZestawSGT(typZestawu, dataOd, dataDo, idMagazynow, idKas, idRach, getExported, detalistaPAi, detalistaFS, deletePrefiks);
			if (source == SourceType.File)
				return PobierzZestawFile(rbSourceFile.Tag.ToString(), typZestawu, dataOd, dataDo, idMagazynow, idKas, idRach);
			return null;
		}

		/// <summary>
		/// The change report exists only for the database source; the null returned for the file
		/// source means no report lines.
		/// </summary>
		private ModelZestaw PobierzZestawReport(SourceType source, int typZestawu, DateTime dataOd, DateTime dataDo, string idMagazynow, string idKas, bool deletePrefiks)
		{
			if (source == SourceType.SGT)
				return PobierzZestawReportSGT(typZestawu, dataOd, dataDo, idMagazynow, idKas, deletePrefiks);
			return null;
		}

		/// <summary>
		/// Runs a whole export synchronously on the UI thread. It validates the parameters and
		/// selections, writes the definitions XML, builds and writes the documents XML, marks
		/// exported database records, builds the change report and shows the summary dialog.
		/// Progress shows because the code forces repaints of panelWait as it works.
		/// </summary>
		private void cmdExportDef_Click(object sender, EventArgs e)
		{
			if (m_bProcessing)
			{
				return;
			}

			// Parameters are read again from the database on every click, so changes made in the
			// parameters dialog apply to the next export.
			var parametry = new ProgramParameters(_connection);
			parametry.Read();

			if (!Directory.Exists(parametry.Katalog))
			{
				MessageBox.Show(this, "Nie wskazano w parametrach programu poprawnego katalogu do zapisu eksportownych danych.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (dtpDataOd.Value > dtpDataDo.Value)
			{
				MessageBox.Show(this, "Wybrano niepoprawny okres.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (listDokumenty.CheckedItems.Count == 0)
			{
				MessageBox.Show(this, "Nie wybrano żadnego typu dokumentu.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Scans the checked types to learn which of the warehouse, register and account lists
			// must have a selection. The loop stops early once all three kinds have been found.
			bool exportHan = false, exportFin = false, exportFinBank = false;
			foreach (var item in listDokumenty.CheckedItems)
			{
				// Codes 16 and 17 need registers, 18 and 19 need bank accounts, and every other
				// listed code needs warehouses.
				switch ((int)((ComboItem)item).Value)
				{
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
					case 15:
					case 20:
					case 21:
					case 22:
					case 23:
						exportHan = true;
						break;

					case 16:
					case 17:
						exportFin = true;
						break;

					case 18:
					case 19:
						exportFinBank = true;
						break;
				}

				if (exportHan && exportFin && exportFinBank)
				{
					break;
				}
			}
			if (exportHan && listMagazyny.CheckedItems.Count == 0)
			{
				MessageBox.Show(this, "Nie wybrano żadnego magazynu.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (exportFin && listKasy.CheckedItems.Count == 0)
			{
				MessageBox.Show(this, "Nie wybrano żadnej kasy.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (exportFinBank && listRachunki.CheckedItems.Count == 0)
			{
				MessageBox.Show(this, "Nie wybrano żadnego rachunku bankowego podmiotu.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// One timestamp names the folder and both XML files, so the files of one run share the
			// same suffix.
			var dataEx = DateTime.Now;

			// katalog eksportu
			var destFold = Path.Combine(parametry.Katalog, string.Format("Export2WAPRO_{0}", dataEx.ToString("yyyyMMdd_HHmmss")));
			Directory.CreateDirectory(destFold);
			// CreateDirectory does nothing when the folder already exists; this check catches the
			// case where the folder is still missing afterwards.
			if (!Directory.Exists(destFold))
			{
				MessageBox.Show(this, string.Format("Nie można utworzyć docelowego katalogu dla eksportowanych danych - [{0}].", destFold), "Brak katalogu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// From here on the form is in the processing state until m_bProcessing is cleared near
			// the end of the method.
			m_bProcessing = true;
			var curStyle = Cursor;
			Cursor = Cursors.WaitCursor;
			myProgressBar.Visible = false;
			panelWait.Visible = true;
			Refresh();

			var resultInfo = new List<string>();
			var resultLines = new List<FormatedLine>();

			resultInfo.Add("Eksport danych do formatu systemu WAPRO.");
			resultInfo.Add(string.Format("Katalog eksportu: '{0}'", destFold));
			resultInfo.Add(string.Format("Data i czas: {0} {1}", dataEx.ToShortDateString(), dataEx.ToShortTimeString()));
			resultLines.Add(new FormatedLine { Text = "----------------------------- Szczegóły -----------------------------" });

			cmdExportDef.Enabled = false;
			panelWait.Visible = true;
			// The wait panel sits at the bottom edge of the client area (y = 502, with a client
			// height of 502), so growing the form by the panel's height reveals it. The same
			// amount is taken off after the run.
			Height += panelWait.Height;
			myProgressBar.Value = 0;
			myProgressBar.Visible = true;
			panelWait.Refresh();

			// definicje
			var defFile = Path.Combine(destFold, string.Format("def_{0}_{1}.xml", dataEx.ToString("yyyy-MM-dd"), dataEx.ToString("yyyyMMdd_HHmmss")));
			// The lists start empty, so the definitions can be written even when a source supplies
			// nothing.
			var defs = new ModelDefinicje
							{
								Magazyny = new List<ModelMagazyn>(),
								Kasy = new List<ModelKasa>(),
								RachunkiFirmy = new List<ModelRachunekFirmy>(),
								GrupyKh = new List<ModelGrupaKh>(),
								KlasyfikacjeKh = new List<ModelKlasyfikacjaKh>(),
								PolaDodatkowe = new ModelPolaDodatkowe(),
								FormyPlatnosci = new List<ModelFormaPlatnosci>(),
								RodzajeOperacjiFinansowych = new List<ModelRodzajOperacjiFinansowej>(),
							};

			// The source is read once from the radio buttons and reused for every lookup and query
			// in this run.
			var source = rbSourceSGT.Checked ? SourceType.SGT : SourceType.File;
			defs.Magazyny = PobierzMagazyny(source);
			defs.Kasy = PobierzKasy(source);
			defs.RachunkiFirmy = PobierzRachunkiFirmowe(source);
			defs.GrupyKh = PobierzGrupyKontrahentow(source);

			// Fixed payment-form dictionary. Ids 1, 2, 3, 6, 10 and 100 are the ones
			// GetFormaPlatnosci assigns to documents.
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "1", Nazwa = "gotówka" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "2", Nazwa = "karta kredytowa" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "3", Nazwa = "przelew" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "4", Nazwa = "pobranie" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "5", Nazwa = "zaliczenie pocztowe" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "6", Nazwa = "przedpłata" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "7", Nazwa = "czek" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "8", Nazwa = "kredyt gotówkowy" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "9", Nazwa = "akredytywa" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "10", Nazwa = "sprzedaż ratalna" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "11", Nazwa = "przekaz pocztowy" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "12", Nazwa = "barter" });
			defs.FormyPlatnosci.Add(new ModelFormaPlatnosci { Id = "100", Nazwa = "mieszana" });

			// Contractor classifications: 22 is the default, while 23 and 24 are set by the
			// Podmiot and Detalista rules in the export loop.
			defs.KlasyfikacjeKh.Add(new ModelKlasyfikacjaKh { Id = "22", Nazwa = "Ogólna" });
			defs.KlasyfikacjeKh.Add(new ModelKlasyfikacjaKh { Id = "23", Nazwa = "Podmiot" });
			defs.KlasyfikacjeKh.Add(new ModelKlasyfikacjaKh { Id = "24", Nazwa = "Detalista" });

			try
			{
				// CreateNew fails if the file exists. A failure is logged as an error line, and
				// the export goes on with the documents.
				using (var fs = new FileStream(defFile, FileMode.CreateNew))
				using (var sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
				{
					sw.Write(defs.ToString());
				}
				resultLines.Add(new FormatedLine { Header = "Eksport definicji ", Text = string.Format("Zapisono plik: '{0}'", defFile), Status = FormatedLine.EStatus.Info });
			}
			catch (Exception ex)
			{
				resultLines.Add(new FormatedLine { Header = "Eksport definicji ", Text = ex.Message, Status = FormatedLine.EStatus.Error });
			}

			// dokumenty
			var docFile = Path.Combine(destFold, string.Format("dok_{0}_{1}.xml", dataEx.ToString("yyyy-MM-dd"), dataEx.ToString("yyyyMMdd_HHmmss")));
			// The option applies to this run only. Clearing the box means the next export skips
			// already exported records again unless the user re-checks it.
			var expDok = checkExported.Checked;
			checkExported.Checked = false;
			// LiczbaDokumentow is replaced with the real count before the file is written.
			var docs = new ModelDokumenty()
							{
								InfoEksportu = new ModelInfoEksportu()
													{
														WersjaMagika = "4.3.2",
														NazwaProgramu = "Export2WAPRO",
														WersjaProgramu = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
														DataEksportu = dataEx.ToString("dd-MM-yyyy"),
														GodzinaEksportu = dataEx.ToString("HH:mm:ss"),
														LiczbaDokumentow = "0"
													},
								Dokumenty = new List<ModelDokument>(),
								Kontrahenci = new List<ModelKontrahent>(),
								Artykuly = new List<ModelArtykul>()
							};

			var idMagazynow = string.Empty;
			foreach (var item in listMagazyny.CheckedItems)
			{
				if (!string.IsNullOrEmpty(idMagazynow))
					idMagazynow += ",";

				// Warehouse ids are integers, e.g. checked ids 1 and 4 give "1,4".
				idMagazynow += string.Format("{0}", (int)((ComboItem)item).Value);
			}

			var idKas = string.Empty;
			foreach (var item in listKasy.CheckedItems)
			{
				if (!string.IsNullOrEmpty(idKas))
					idKas += ",";

				// Database registers are integer ids. File registers are text, so they are quoted
				// with apostrophes doubled, e.g. K1 and O'X give 'K1','O''X'.
				if (source == SourceType.SGT)
					idKas += string.Format("{0}", (int)((ComboItem)item).Value);
				else
					idKas += string.Format("'{0}'", ((ComboItem)item).Value.ToString().Replace("'", "''"));
			}

			var idRach = string.Empty;
			foreach (var item in listRachunki.CheckedItems)
			{
				if (!string.IsNullOrEmpty(idRach))
					idRach += ",";

				idRach += string.Format("{0}", (int)((ComboItem)item).Value);
			}

			var dataOd = dtpDataOd.Value;
			var dataDo = dtpDataDo.Value;

			// One slot per type code at index code - 1, so sets are processed in code order,
			// whatever order the items were checked in.
			var zestawy = new ModelZestaw[23];
			foreach (ComboItem item in listDokumenty.CheckedItems)
			{
				var IDTyp = (int)item.Value;
				zestawy[IDTyp - 1] = PobierzZestaw(source, IDTyp, dataOd, dataDo, idMagazynow, idKas, idRach, expDok, parametry.DetalistaPAi, parametry.DetalistaFS, parametry.PrzedrostekSGT);
			}
			foreach (var z in zestawy)
			{
				// Null sets (from an unknown code or an unsupported source) and empty results are
				// skipped.
				if (z == null || z.dvDataView == null || z.dvDataView.Count == 0)
					continue;

				var dvDataView = z.dvDataView;

				// Each row moves the bar by Maximum / Count. With the default Maximum of 100 and 8
				// rows the step is 12.5, so after row 3 the bar shows 37 and after row 8 it shows
				// 100.
				var dMax = (decimal)myProgressBar.Maximum;
				var dCount = dvDataView.Count == 0 ? 1 : (decimal)dvDataView.Count;
				decimal dPos;
				var fStep = dMax / dCount;

				dPos = 0;
				myProgressBar.Value = (int)dPos;
				myProgressBar.Visible = true;
				panelWait.Refresh();

				// idBiezacy and dokLast carry the current commercial document from row to row: a
				// row with the same ID_DOKUMENTU_ORYG as the one before adds a position to dokLast
				// instead of starting a new document. Both are reset for each set.
				var idBiezacy = 0;
				ModelDokument dokLast = null;
				for (var nIdx = 0; nIdx < dvDataView.Count; ++nIdx)
				{
					dPos += fStep;
					myProgressBar.Value = (int)dPos;
					panelWait.Refresh();
					// Declared outside the try, so the error line can name the document.
					var numDoc = string.Empty;
					try
					{
						var idKontrahenta = dvDataView[nIdx]["ID_KONTRAHENTA"] != null && !Convert.IsDBNull(dvDataView[nIdx]["ID_KONTRAHENTA"]) ? dvDataView[nIdx]["ID_KONTRAHENTA"].ToString() : string.Empty;
						numDoc = dvDataView[nIdx]["NUMER"].ToString().CutToLength(30);
						// true means the currency is PLN; in that case every foreign-currency
						// field is written as an empty string.
						var waluta = dvDataView[nIdx]["SYM_WAL"].ToString() == "PLN";

						if (z.IsFinancial)
						{
							// The database returns a bit that prints as "True" or "False"; the
							// file query returns the literal 'False'.
							var transfer = dvDataView[nIdx]["TRANSFER"].ToString() != "False";
							var typObiektu = dvDataView[nIdx]["TYP_OBIEKTU"].ToString();
							// Transfers go to the 999999999 Podmiot contractor and records with id
							// 0 go to the 999999998 Detalista contractor. A transfer wins, because
							// once it is replaced its id is no longer "0".
							if (transfer)
								idKontrahenta = "999999999";
							if (idKontrahenta == "0")
								idKontrahenta = "999999998";

							decimal dTemp;
							// Each finance row becomes its own document with exactly one position.
							dokLast = new ModelDokument();

							dokLast.NaglowekDokumentu = new ModelNaglowekDokumentu
															{
																Rodzaj = dvDataView[nIdx]["RODZAJ_DOK"].ToString().CutToLength(1),
																Numer = numDoc,
																IdOryginalu = dvDataView[nIdx]["ID_DOKUMENTU_ORYG"].ToString(),
																DokumentZbiorczy = "0",
																IdKontrahenta = idKontrahenta,
																IdPlatnika = idKontrahenta,
																IdOperatora = "0",
																ZakupSprzedaz = dvDataView[nIdx]["ZAKUP_SPRZEDAZ"].ToString().CutToLength(1),
																IdMagazynu = "0",
																IdRozrachunku = "0",
																Typ = dvDataView[nIdx]["DOK_TYP"].ToString(),
																Opis = dvDataView[nIdx]["OPIS_DOK"].ToString().CutToLength(50),
																SymbolWaluty = waluta ? "" : dvDataView[nIdx]["SYM_WAL"].ToString().CutToLength(3),
																IdKasy = dvDataView[nIdx]["ID_KASY"].ToString(),
																SymbolKasy = dvDataView[nIdx]["SYMBOL_KASY"].ToString().CutToLength(5),
																IdRachunku = dvDataView[nIdx]["ID_RACHUNKU"].ToString(),
																NumerRachunku = dvDataView[nIdx]["NUMER_RACHUNKU"].ToString().Replace(" ", "").CutToLength(26),
																TypPlatnika = "K",
																CzyKorekta = "0",
																PozWalBazowe = "0"
															};

							dokLast.NaglowekDokumentu.Daty = new ModelDaty
																{
																	DataWystawienia = dvDataView[nIdx]["DATA"].ToString(),
																	DataSprzedazy = dvDataView[nIdx]["DATA"].ToString(),
																	DataWplywu = dvDataView[nIdx]["DATA"].ToString(),
																	TerminPlatnosci = "0"
																};

							dokLast.NaglowekDokumentu.WartosciNaglowka = new ModelWartosciNaglowka();
							// The same amount fills all four header totals. Convert.ToDecimal
							// accepts both the numeric database column and the CStr text from the
							// file, reading the latter with the current culture.
							dTemp = Convert.ToDecimal(dvDataView[nIdx]["WARTOSC"]);
							// decimal.ToString follows the current culture, so the comma is
							// replaced to give a dot-decimal string, e.g. 1234,50 becomes
							// "1234.50". The XmlConvert.ToDecimal calls in the commercial path
							// rely on this form.
							dokLast.NaglowekDokumentu.WartosciNaglowka.NettoSprzedazy = dTemp.ToString().Replace(",", ".");
							dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoSprzedazy = dTemp.ToString().Replace(",", ".");
							dokLast.NaglowekDokumentu.WartosciNaglowka.NettoZakupu = dTemp.ToString().Replace(",", ".");
							dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoZakupu = dTemp.ToString().Replace(",", ".");
							if (waluta)
							{
								dokLast.NaglowekDokumentu.WartosciNaglowka.NettoSprzedazyWaluta = "";
								dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoSprzedazyWaluta = "";
							}
							else
							{
								dTemp = Convert.ToDecimal(dvDataView[nIdx]["WARTOSC_WAL"]);
								dokLast.NaglowekDokumentu.WartosciNaglowka.NettoSprzedazyWaluta = dTemp.ToString().Replace(",", ".");
								dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoSprzedazyWaluta = dTemp.ToString().Replace(",", ".");
							}
							// Pole1 stays empty for finance documents; Pole2 carries the category
							// name.
							dokLast.NaglowekDokumentu.PolaDodatkoweNaglowka = new ModelaPolaDodatkoweNaglowka
																				  {
																					  Pole1 = new ModelPoleDodatkoweNaglowka(),
																					  Pole2 = new ModelPoleDodatkoweNaglowka { Nazwa = "Kategoria", Wartosc = dvDataView[nIdx]["KATEGORIA"].ToString() }
																				  };
							// The document is added to the output before its position is built, so
							// a failure later in this row is undone by the catch, which removes
							// dokLast.
							docs.Dokumenty.Add(dokLast);

							if (dokLast.Pozycje == null)
								dokLast.Pozycje = new List<ModelPozycja>();

							var pozycja = new ModelPozycja
												{
													IdArtykulu = "0",
													IdRozrachunku = dvDataView[nIdx]["ID_DOKUMENTU_ORYG"].ToString(),
													Strona = dvDataView[nIdx]["STRONA"].ToString().CutToLength(2),
													StronaRozrachunkuPowiazanego = dvDataView[nIdx]["STRONA_PRZECIWNA"].ToString().CutToLength(2),
													PozycjaZaliczka = "0",
													RodzajKorekty = "0",
													Opis = dvDataView[nIdx]["OPIS_DOK"].ToString().CutToLength(250),
													IdPlatnika = "0",
													PozycjaWalutowaBazowe = "0",
													IdDokumentuFinansowego = "0",
													DataDokumentuFinansowego = "0",
													TypPozycjiFinansowej = "0",
													IdKasy = "0",
													IdRachunku = "0",
													IdUrzedu = "0",
													Akcyza = "0",
													KwotaAkcyzy = "0.00",
													Odwrotny = "0"
												};

							pozycja.WartosciPozycji = new ModelWartosciPozycji
														  {
															  WartoscNettoBezKosztow = "0.00",
															  WartoscBruttoBezKosztow = "0.00",
															  WartoscZakupuMarza = "0.00",
														  };
							// Parsed with the invariant culture after commas are turned into dots,
							// e.g. "12,50" becomes 12.50. If parsing fails, dTemp becomes 0 and
							// the position values read "0".
							decimal.TryParse(dvDataView[nIdx]["WARTOSC"].ToString().Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out dTemp);
							pozycja.WartosciPozycji.WartoscZakupuNetto = dTemp.ToString().Replace(",", ".");
							pozycja.WartosciPozycji.WartoscZakupuBrutto = dTemp.ToString().Replace(",", ".");
							pozycja.WartosciPozycji.WartoscNetto = dTemp.ToString().Replace(",", ".");
							pozycja.WartosciPozycji.WartoscBrutto = dTemp.ToString().Replace(",", ".");
							if (waluta)
							{
								pozycja.WartosciPozycji.WartoscNettoWaluta = "";
								pozycja.WartosciPozycji.WartoscBruttoWaluta = "";
								pozycja.WartosciPozycji.WartoscZakupuNettoWaluta = "";
								pozycja.WartosciPozycji.WartoscZakupuBruttoWaluta = "";
							}
							else
							{
								decimal.TryParse(dvDataView[nIdx]["WARTOSC_WAL"].ToString().Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out dTemp);
								pozycja.WartosciPozycji.WartoscNettoWaluta = dTemp.ToString().Replace(",", ".");
								pozycja.WartosciPozycji.WartoscBruttoWaluta = dTemp.ToString().Replace(",", ".");
								pozycja.WartosciPozycji.WartoscZakupuNettoWaluta = dTemp.ToString().Replace(",", ".");
								pozycja.WartosciPozycji.WartoscZakupuBruttoWaluta = dTemp.ToString().Replace(",", ".");
							}
							dokLast.Pozycje.Add(pozycja);

							if (docs.Kontrahenci == null)
								docs.Kontrahenci = new List<ModelKontrahent>();
							// Contractors are unique by Id across the whole export; the first row
							// seen for an id decides its data.
							if (!docs.Kontrahenci.Exists(x => x.Id == idKontrahenta))
							{
								var nazwaKontr = dvDataView[nIdx]["PLAT_NAZWA"].ToString().CutToLength(50);
								var nazwaPelnaKontr = dvDataView[nIdx]["PLAT_NAZWA_PELNA"].ToString().CutToLength(200);
								var idKlasyfKontr = "22";
								var nazwaKlasyfKontr = "Ogólna";

								// The two sentinel ids get fixed names and classifications instead
								// of the row's names.
								if (idKontrahenta == "999999998")
								{
									var nazwa = "Detalista";
									nazwaKlasyfKontr = nazwa;
									nazwaPelnaKontr = nazwa;
									nazwaKontr = nazwa;
									idKlasyfKontr = "24";
								}
								else if (idKontrahenta == "999999999")
								{
									var nazwa = "Podmiot";
									nazwaKlasyfKontr = nazwa;
									nazwaPelnaKontr = nazwa;
									nazwaKontr = nazwa;
									idKlasyfKontr = "23";
								}
								else
								{
									var prefix = string.Empty;
									// TYP_OBIEKTU 1, or any value not listed, adds no prefix. E.g.
									// type 3 with name "X" gives "instytucja:  X", type 1 gives
									// "X" after Trim, and the result is then cut to 50.
									switch (typObiektu) //TYP_OBIEKTU
									{
										case "0":
											prefix = "podmiot: ";
											break;

										case "2":
											prefix = "pracownik: ";
											break;

										case "3":
											prefix = "instytucja: ";
											break;

										case "4":
											prefix = "wspolnik: ";
											break;
									}
									nazwaKontr = string.Format("{0} {1}", prefix, nazwaKontr).Trim().CutToLength(50);
								}
								// A leading country code is removed from the NIP, e.g. "DE123"
								// with country DE becomes "123". An empty country code leaves the
								// NIP whole, because every string starts with "", and SymbolKraju
								// then defaults to PL.
								var kontr = new ModelKontrahent
												{
													Id = idKontrahenta,
													Kod = idKontrahenta,
													Nazwa = nazwaKontr,
													NazwaPelna = nazwaPelnaKontr,
													KodPocztowy = dvDataView[nIdx]["PLAT_KOD_POCZTOWY"].ToString().CutToLength(20),
													Miejscowosc = dvDataView[nIdx]["PLAT_MIEJSCOWOSC"].ToString().CutToLength(50),
													UlicaLokal = dvDataView[nIdx]["PLAT_ULICA_LOKAL"].ToString().CutToLength(50),
													NIP = dvDataView[nIdx]["PLAT_NIP"].ToString().StartsWith(dvDataView[nIdx]["PLAT_SYMBOL_KRAJU_KONTRAHENTA"].ToString()) ? dvDataView[nIdx]["PLAT_NIP"].ToString().Substring(dvDataView[nIdx]["PLAT_SYMBOL_KRAJU_KONTRAHENTA"].ToString().Length).Trim().CutToLength(30) : dvDataView[nIdx]["PLAT_NIP"].ToString().CutToLength(30),
													SymbolKraju = string.IsNullOrEmpty(dvDataView[nIdx]["PLAT_SYMBOL_KRAJU_KONTRAHENTA"].ToString()) ? "PL" : dvDataView[nIdx]["PLAT_SYMBOL_KRAJU_KONTRAHENTA"].ToString().CutToLength(3),
													NazwaGrupy = dvDataView[nIdx]["PLAT_NAZWA_GRUPY"].ToString().CutToLength(50),
													IdGrupy = dvDataView[nIdx]["PLAT_ID_GRUPY"].ToString(),
													CzyKontrahentUE = string.IsNullOrEmpty(dvDataView[nIdx]["PLAT_CZY_KONTRAHENT_UE"].ToString()) ? "0" : (!string.IsNullOrEmpty(dvDataView[nIdx]["PLAT_CZY_KONTRAHENT_UE"].ToString()) && (bool)dvDataView[nIdx]["PLAT_CZY_KONTRAHENT_UE"] ? "1" : "0"),
													RodzajEwidencji = "1",
													Odbiorca = idKontrahenta == "999999998" || dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "0" || dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "2" ? "1" : "0",
													Dostawca = idKontrahenta == "999999998" || dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "0" || dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "1" ? "1" : "0",
													IdKlasyfikacji = idKlasyfKontr,
													NazwaKlasyfikacji = nazwaKlasyfKontr
												};
								// Odbiorca and Dostawca come from PLAT_RODZAJ: "0" marks both, "1"
								// only supplier, "2" only recipient; the Detalista sentinel is
								// always both.
								docs.Kontrahenci.Add(kontr);
							}
						}
						else
						{
							// Commercial rows. Payer and recipient ids are address-history ids
							// from the query, or 0 for retail sales, which is mapped to the
							// Detalista sentinel below.
							var idPlatnika = dvDataView[nIdx]["ID_PLATNIKA"] != null && !Convert.IsDBNull(dvDataView[nIdx]["ID_PLATNIKA"]) ? dvDataView[nIdx]["ID_PLATNIKA"].ToString() : string.Empty;

							var formNagl = dvDataView[nIdx]["WART_FROM_DOK"].ToString() == "1";
							// A NULL or missing kh_Osoba counts as false, so these values are
							// never null, and contractors without the flag are classified as
							// Podmiot further down.
							Nullable<bool> odbOsoba = dvDataView[nIdx]["ODB_OSOBA"] != null && !Convert.IsDBNull(dvDataView[nIdx]["ODB_OSOBA"]) ? Convert.ToBoolean(dvDataView[nIdx]["ODB_OSOBA"]) : false;
							Nullable<bool> platOsoba = dvDataView[nIdx]["PLAT_OSOBA"] != null && !Convert.IsDBNull(dvDataView[nIdx]["PLAT_OSOBA"]) ? Convert.ToBoolean(dvDataView[nIdx]["PLAT_OSOBA"]) : false;

							if (idKontrahenta == "0")
								idKontrahenta = "999999998";
							if (idPlatnika == "0")
								idPlatnika = "999999998";

							// Continuation row of the same document. Example: header netto
							// "100.00" plus this row's WARTOSC_NETTO of 50.00 gives "150.00". When
							// WART_FROM_DOK is set, the header already holds the document totals
							// and is left as it is.
							if (int.Parse(dvDataView[nIdx]["ID_DOKUMENTU_ORYG"].ToString()) == idBiezacy)
							{
								// A null dokLast here means an earlier row of this document failed
								// and was removed, so its remaining positions are skipped.
								if (dokLast == null)
									continue;
								if (!formNagl)
								{
									// The stored strings are in dot-decimal form, which XmlConvert
									// parses regardless of culture.
									var nettoNaglNum = XmlConvert.ToDecimal(dokLast.NaglowekDokumentu.WartosciNaglowka.NettoSprzedazy);
									var bruttoNaglNum = XmlConvert.ToDecimal(dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoSprzedazy);
									var nettoWalNaglNum = waluta ? 0 : XmlConvert.ToDecimal(dokLast.NaglowekDokumentu.WartosciNaglowka.NettoSprzedazyWaluta);
									var bruttoWalNaglNum = waluta ? 0 : XmlConvert.ToDecimal(dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoSprzedazyWaluta);

									dokLast.NaglowekDokumentu.WartosciNaglowka.NettoSprzedazy = (nettoNaglNum + (decimal)dvDataView[nIdx]["WARTOSC_NETTO"]).ToString().Replace(",", ".");
									dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoSprzedazy = (bruttoNaglNum + (decimal)dvDataView[nIdx]["WARTOSC_BRUTTO"]).ToString().Replace(",", ".");
									dokLast.NaglowekDokumentu.WartosciNaglowka.NettoSprzedazyWaluta = waluta ? "" : (nettoWalNaglNum + (decimal)dvDataView[nIdx]["WARTOSC_NETTO_WALUTA"]).ToString().Replace(",", ".");
									dokLast.NaglowekDokumentu.WartosciNaglowka.BruttoSprzedazyWaluta = waluta ? "" : (bruttoWalNaglNum + (decimal)dvDataView[nIdx]["WARTOSC_BRUTTO_WALUTA"]).ToString().Replace(",", ".");

									// The settlement amount follows the running gross total.
									dokLast.NaglowekDokumentu.WartosciNaglowka.KwRozrachunek = (bruttoNaglNum + (decimal)dvDataView[nIdx]["WARTOSC_BRUTTO"]).ToString().Replace(",", ".");
									dokLast.NaglowekDokumentu.WartosciNaglowka.KwRozrachunekWaluta = waluta ? "" : (bruttoWalNaglNum + (decimal)dvDataView[nIdx]["WARTOSC_BRUTTO_WALUTA"]).ToString().Replace(",", ".");
								}
							}
							else
							{
								// First row of a new document: the payment form, description and
								// header are derived once from the document-level amounts on this
								// row.
								idBiezacy = (int)dvDataView[nIdx]["ID_DOKUMENTU_ORYG"];
								dokLast = null;

								// Advance invoices get one text prefix in the description and
								// final invoices another; other documents get none.
								var fakturaZaliczkowa = dvDataView[nIdx]["CZY_FAKTURA_ZALICZKOWA"].ToString() == "1" ? "faktura zaliczka" : (dvDataView[nIdx]["CZY_FAKTURA_KONCOWA"].ToString() == "1" ? "f-ra końcowa do zaliczki" : "");
								var platnOpis = GetFormaPlatnosciInfo((decimal)dvDataView[nIdx]["KURS_WALUTY"],
																	  (decimal)dvDataView[nIdx]["dok_KwWartosc"],
																	  (decimal)dvDataView[nIdx]["dok_KwDoZaplaty"],
																	  (decimal)dvDataView[nIdx]["dok_KwGotowka"],
																	  (decimal)dvDataView[nIdx]["dok_KwKarta"],
																	  (decimal)dvDataView[nIdx]["dok_KwKredyt"],
																	  (decimal)dvDataView[nIdx]["dok_KwPrzelew"],
																	  (decimal)dvDataView[nIdx]["dok_KwGotowkaPrzedplata"],
																	  (decimal)dvDataView[nIdx]["dok_KwPrzelewPrzedplata"]);
								var platn = GetFormaPlatnosci((decimal)dvDataView[nIdx]["KURS_WALUTY"],
															  (decimal)dvDataView[nIdx]["dok_KwWartosc"],
															  (decimal)dvDataView[nIdx]["dok_KwDoZaplaty"],
															  (decimal)dvDataView[nIdx]["dok_KwGotowka"],
															  (decimal)dvDataView[nIdx]["dok_KwKarta"],
															  (decimal)dvDataView[nIdx]["dok_KwKredyt"],
															  (decimal)dvDataView[nIdx]["dok_KwPrzelew"],
															  (decimal)dvDataView[nIdx]["dok_KwGotowkaPrzedplata"],
															  (decimal)dvDataView[nIdx]["dok_KwPrzelewPrzedplata"]);

								dokLast = new ModelDokument();

								// Opis joins the prefix, the remarks and the payment breakdown,
								// e.g. "faktura zaliczka", "" and "(gotówka,przelew)" give
								// "faktura zaliczka  (gotówka,przelew)" after Trim, then cut to
								// 50. OBLICZANIE_WG_CEN "0" gives Brutto; any other value gives
								// Netto.
								dokLast.NaglowekDokumentu = new ModelNaglowekDokumentu
																{
																	Rodzaj = dvDataView[nIdx]["RODZAJ_DOK"].ToString().CutToLength(1),
																	Numer = numDoc,
																	NumerOryginalu = dvDataView[nIdx]["NR_DOK_ORYG"].ToString().CutToLength(30),
																	IdOryginalu = ((int)dvDataView[nIdx]["ID_DOKUMENTU_ORYG"]).ToString(),
																	DokumentZbiorczy = "0",
																	IdKontrahenta = idKontrahenta,
																	IdPlatnika = idPlatnika,
																	ZakupSprzedaz = dvDataView[nIdx]["ZAKUP_SPRZEDAZ"].ToString().CutToLength(1),
																	IdMagazynu = dvDataView[nIdx]["ID_MAGAZYNU"].ToString(),
																	SymbolMagazynu = dvDataView[nIdx]["SYMBOL_MAGAZYNU"].ToString().CutToLength(10),
																	ObliczanieWgCen = dvDataView[nIdx]["OBLICZANIE_WG_CEN"].ToString() == "0" ? "Brutto" : "Netto",
																	Typ = dvDataView[nIdx]["DOK_TYP"].ToString(),
																	Opis = string.Format("{0} {1} {2}", fakturaZaliczkowa, dvDataView[nIdx]["OPIS_DOK"].ToString(), platnOpis).Trim().CutToLength(50),
																	SymbolWaluty = waluta ? "" : dvDataView[nIdx]["SYM_WAL"].ToString().CutToLength(3),
																	NumerPodstawy = dvDataView[nIdx]["NR_PODSTAWY"].ToString().CutToLength(30),
																	TypPlatnika = "K",
																	CzyKorekta = dvDataView[nIdx]["CZY_KOREKTA"].ToString(),
																	CzyFakturaZaliczkowa = dvDataView[nIdx]["CZY_FAKTURA_ZALICZKOWA"].ToString(),
																	CzyFakturaKoncowa = dvDataView[nIdx]["CZY_FAKTURA_KONCOWA"].ToString(),
																	CzyKorektaFakturyZaliczkowej = dvDataView[nIdx]["CZY_KOREKTA_FZAL"].ToString(),
																	CzyKorektaFakturyKoncowej = dvDataView[nIdx]["CZY_KOREKTA_FZAL_KONCOWEJ"].ToString(),
																	CzyFZal100ProcentBezWz = "0",
																	CzyFZal100ProcentZWz = "0",
																	PotwierdzonyUE = dvDataView[nIdx]["POTWIERDZONY_UE"].ToString(),
																	CzyFiskalny = "0",
																	FormaPlatnosci = platn.Nazwa.CutToLength(50),
																	IdFormyPlatnosci = platn.Id,
																	TrojstronnyUE = "0",
																	Wewnetrzny = "0",
																	RodzajTransakcjiHandlowej = dvDataView[nIdx]["RODZAJ_TRANSAKCJI_HANDLOWEJ"].ToString(),
																};

								dokLast.NaglowekDokumentu.Daty = new ModelDaty
																	 {
																		 DataWystawienia = dvDataView[nIdx]["DATA_WYSTAWIENIA"].ToString(),
																		 DataSprzedazy = dvDataView[nIdx]["DATA_SPRZEDAZY"].ToString(),
																		 DataWplywu = dvDataView[nIdx]["DATA_WPLYWU"].ToString(),
																		 TerminPlatnosci = dvDataView[nIdx]["TERMIN_PLATNOSCI"].ToString()
																	 };
								// With WART_FROM_DOK the document totals are used once. Otherwise
								// the first position's values start sums that continuation rows
								// add to.
								dokLast.NaglowekDokumentu.WartosciNaglowka = new ModelWartosciNaglowka
																				 {
																					 NettoSprzedazy = ((decimal)dvDataView[nIdx][formNagl ? "WARTOSC_NETTO_DOK" : "WARTOSC_NETTO"]).ToString().Replace(",", "."),
																					 BruttoSprzedazy = ((decimal)dvDataView[nIdx][formNagl ? "WARTOSC_BRUTTO_DOK" : "WARTOSC_BRUTTO"]).ToString().Replace(",", "."),
																					 NettoSprzedazyWaluta = waluta ? "" : ((decimal)dvDataView[nIdx][formNagl ? "WARTOSC_NETTO_WALUTA_DOK" : "WARTOSC_NETTO_WALUTA"]).ToString().Replace(",", "."),
																					 BruttoSprzedazyWaluta = waluta ? "" : ((decimal)dvDataView[nIdx][formNagl ? "WARTOSC_BRUTTO_WALUTA_DOK" : "WARTOSC_BRUTTO_WALUTA"]).ToString().Replace(",", "."),
																					 NettoZakupu = ((decimal)dvDataView[nIdx]["DOK_WARTOSC_ZAKUPU"]).ToString().Replace(",", "."),
																					 KwRozrachunek = ((decimal)dvDataView[nIdx][formNagl ? "WARTOSC_BRUTTO_DOK" : "WARTOSC_BRUTTO"]).ToString().Replace(",", "."),
																					 KwRozrachunekWaluta = waluta ? "" : ((decimal)dvDataView[nIdx][formNagl ? "WARTOSC_BRUTTO_WALUTA_DOK" : "WARTOSC_BRUTTO_WALUTA"]).ToString().Replace(",", "."),
																					 KursWaluty = ((decimal)dvDataView[nIdx]["KURS_WALUTY"]).ToString().Replace(",", "."),
																					 KursWalutyPz = ((decimal)dvDataView[nIdx]["KURS_WALUTY"]).ToString().Replace(",", ".")
																				 };
								// Pole1 explains the payment form: a fixed text for mixed
								// payments, the card name for id 2, the credit name for id 10, and
								// empty otherwise.
								dokLast.NaglowekDokumentu.PolaDodatkoweNaglowka = new ModelaPolaDodatkoweNaglowka
																					  {
																						  Pole1 = new ModelPoleDodatkoweNaglowka { Wartosc = (platn.Id == "100" ? "WIELE FORM PŁATNOSCI" : (platn.Id == "2" ? dvDataView[nIdx]["PLAT_KARTA"].ToString() : (platn.Id == "10" ? dvDataView[nIdx]["PLAT_KREDYT"].ToString() : ""))) },
																						  Pole2 = new ModelPoleDodatkoweNaglowka { Nazwa = "Kategoria", Wartosc = dvDataView[nIdx]["KATEGORIA"].ToString() }
																					  };
								docs.Dokumenty.Add(dokLast);
							}

							if (dokLast.Pozycje == null)
								dokLast.Pozycje = new List<ModelPozycja>();

							// KodVAT is padded to three characters, e.g. 23 becomes "23 " and 5
							// becomes "5  ", so it matches the keys of the VAT summary.
							var pozycja = new ModelPozycja
												{
													IdArtykulu = dvDataView[nIdx]["ID_ARTYKULU"].ToString(),
													Rodzaj = dvDataView[nIdx]["RODZAJ_POZYCJI"].ToString().CutToLength(1),
													SymbolMagazynu = dvDataView[nIdx]["SYMBOL_MAGAZYNU"].ToString().CutToLength(10),
													IdMagazynu = dvDataView[nIdx]["ID_MAGAZYNU"].ToString(),
													PozycjaZaliczka = "0",
													KodVAT = dvDataView[nIdx]["KOD_VAT_PROC"].ToString().PadRight(3),
													TypPlatnika = "K",
													IdPlatnika = idPlatnika,
													TypPozycjiFinansowej = "0",
													TransakcjaTransgraniczna = !string.IsNullOrEmpty(dvDataView[nIdx]["TRANSAKCJA_TRANSGRANICZNA"].ToString())
													? new ModelTransakcjaTransgraniczna { Typ = dvDataView[nIdx]["TRANSAKCJA_TRANSGRANICZNA"].ToString(), KodKraju = dvDataView[nIdx]["TRANSAKCJA_TRANSGRANICZNA_SYMBOL_KRAJU"].ToString() }
													: null,

												};
							pozycja.WartosciPozycji = new ModelWartosciPozycji
														  {
															  WartoscNetto = ((decimal)dvDataView[nIdx]["WARTOSC_NETTO"]).ToString().Replace(",", "."),
															  WartoscBrutto = ((decimal)dvDataView[nIdx]["WARTOSC_BRUTTO"]).ToString().Replace(",", "."),
															  WartoscNettoWaluta = waluta ? "" : ((decimal)dvDataView[nIdx]["WARTOSC_NETTO_WALUTA"]).ToString().Replace(",", "."),
															  WartoscBruttoWaluta = waluta ? "" : ((decimal)dvDataView[nIdx]["WARTOSC_BRUTTO_WALUTA"]).ToString().Replace(",", "."),
															  WartoscNettoBezKosztow = ((decimal)dvDataView[nIdx]["WARTOSC_NETTO"]).ToString().Replace(",", "."),
															  WartoscBruttoBezKosztow = ((decimal)dvDataView[nIdx]["WARTOSC_BRUTTO"]).ToString().Replace(",", "."),
															  WartoscZakupuNetto = ((decimal)dvDataView[nIdx]["POZ_WARTOSC_ZAKUPU"]).ToString().Replace(",", ".")
														  };
							dokLast.Pozycje.Add(pozycja);

							if (dokLast.StawkiVAT == null)
								dokLast.StawkiVAT = new List<ModelStawkaVAT>();

							// VAT summary per code: positions with the same padded code add up,
							// e.g. two "23 " positions with netto 100.00 and 50.00 leave one entry
							// of 150.00. The first position sets DataVAT and the cross-border
							// block.
							var stawkaVAT = dokLast.StawkiVAT.FirstOrDefault(x => x.KodVAT == dvDataView[nIdx]["KOD_VAT_PROC"].ToString().CutToLength(3).PadRight(3));
							if (stawkaVAT != null)
							{
								var nettoStawVatNum = XmlConvert.ToDecimal(stawkaVAT.Netto);
								var vatStawVatNum = XmlConvert.ToDecimal(stawkaVAT.VAT);
								var nettoWalStawVatNum = waluta ? 0 : XmlConvert.ToDecimal(stawkaVAT.NettoWaluta);
								var vatWalStawVatNum = waluta ? 0 : XmlConvert.ToDecimal(stawkaVAT.VATWaluta);

								stawkaVAT.Netto = (nettoStawVatNum + (decimal)dvDataView[nIdx]["WARTOSC_NETTO"]).ToString().Replace(",", ".");
								stawkaVAT.NettoWaluta = waluta ? "" : (nettoWalStawVatNum + (decimal)dvDataView[nIdx]["WARTOSC_NETTO_WALUTA"]).ToString().Replace(",", ".");
								stawkaVAT.VAT = (vatStawVatNum + (decimal)dvDataView[nIdx]["VAT"]).ToString().Replace(",", ".");
								stawkaVAT.VATWaluta = waluta ? "" : (vatWalStawVatNum + (decimal)dvDataView[nIdx]["VAT_WALUTA"]).ToString().Replace(",", ".");
							}
							else
							{
								stawkaVAT = new ModelStawkaVAT();
								stawkaVAT.KodVAT = dvDataView[nIdx]["KOD_VAT_PROC"].ToString().CutToLength(3).PadRight(3);
								stawkaVAT.Netto = ((decimal)dvDataView[nIdx]["WARTOSC_NETTO"]).ToString().Replace(",", ".");
								stawkaVAT.NettoWaluta = waluta ? "" : ((decimal)dvDataView[nIdx]["WARTOSC_NETTO_WALUTA"]).ToString().Replace(",", ".");
								stawkaVAT.VAT = ((decimal)dvDataView[nIdx]["VAT"]).ToString().Replace(",", ".");
								stawkaVAT.VATWaluta = waluta ? "" : ((decimal)dvDataView[nIdx]["VAT_WALUTA"]).ToString().Replace(",", ".");
								stawkaVAT.DataVAT = dvDataView[nIdx]["DATA_WYSTAWIENIA"].ToString();
								stawkaVAT.TransakcjaTransgraniczna = !string.IsNullOrEmpty(dvDataView[nIdx]["TRANSAKCJA_TRANSGRANICZNA"].ToString())
									? new ModelTransakcjaTransgraniczna { Typ = dvDataView[nIdx]["TRANSAKCJA_TRANSGRANICZNA"].ToString(), KodKraju = dvDataView[nIdx]["TRANSAKCJA_TRANSGRANICZNA_SYMBOL_KRAJU"].ToString() }
									: null;
								dokLast.StawkiVAT.Add(stawkaVAT);
							}

							// dodawanie Kontrahenta - ODB (odbiorcy)
							if (docs.Kontrahenci == null)
								docs.Kontrahenci = new List<ModelKontrahent>();
							// Recipient contractor, added once per id; an empty id (NULL in the
							// query) adds no contractor.
							if (!string.IsNullOrEmpty(idKontrahenta) && !docs.Kontrahenci.Exists(x => x.Id == idKontrahenta))
							{
								var kontr = new ModelKontrahent
												{
													Id = idKontrahenta,
													Kod = idKontrahenta,
													Nazwa = dvDataView[nIdx]["ODB_NAZWA"].ToString().CutToLength(50),
													NazwaPelna = dvDataView[nIdx]["ODB_NAZWA_PELNA"].ToString().CutToLength(200),
													KodPocztowy = dvDataView[nIdx]["ODB_KOD_POCZTOWY"].ToString().CutToLength(20),
													Miejscowosc = dvDataView[nIdx]["ODB_MIEJSCOWOSC"].ToString().CutToLength(50),
													UlicaLokal = dvDataView[nIdx]["ODB_ULICA_LOKAL"].ToString().CutToLength(50),
													NIP = dvDataView[nIdx]["ODB_NIP"].ToString().StartsWith(dvDataView[nIdx]["ODB_SYMBOL_KRAJU_KONTRAHENTA"].ToString()) ? dvDataView[nIdx]["ODB_NIP"].ToString().Substring(dvDataView[nIdx]["ODB_SYMBOL_KRAJU_KONTRAHENTA"].ToString().Length).Trim().CutToLength(30) : dvDataView[nIdx]["ODB_NIP"].ToString().CutToLength(30),
													SymbolKraju = dvDataView[nIdx]["ODB_SYMBOL_KRAJU_KONTRAHENTA"].ToString().CutToLength(3),
													NazwaGrupy = dvDataView[nIdx]["ODB_NAZWA_GRUPY"].ToString().CutToLength(50),
													IdGrupy = dvDataView[nIdx]["ODB_ID_GRUPY"].ToString(),
													CzyKontrahentUE = (!string.IsNullOrEmpty(dvDataView[nIdx]["ODB_CZY_KONTRAHENT_UE"].ToString()) && (bool)dvDataView[nIdx]["ODB_CZY_KONTRAHENT_UE"] ? "1" : "0"),
													RodzajEwidencji = "1",
													Odbiorca = dvDataView[nIdx]["ODB_RODZAJ"].ToString() == "0" || dvDataView[nIdx]["ODB_RODZAJ"].ToString() == "2" ? "1" : "0",
													Dostawca = dvDataView[nIdx]["ODB_RODZAJ"].ToString() == "0" || dvDataView[nIdx]["ODB_RODZAJ"].ToString() == "1" ? "1" : "0",
													IdKlasyfikacji = "22",
													NazwaKlasyfikacji = "Ogólna"
												};
								// The Detalista sentinel gets classification 24; other recipients
								// get 24 when they are private persons and 23 otherwise.
								if (idKontrahenta == "999999998")
								{
									kontr.IdKlasyfikacji = "24";
									kontr.NazwaKlasyfikacji = "Detalista";
								}
								else if (odbOsoba != null)
								{
									kontr.IdKlasyfikacji = (bool)odbOsoba ? "24" : "23";
									kontr.NazwaKlasyfikacji = (bool)odbOsoba ? "Detalista" : "Podmiot";
								}
								docs.Kontrahenci.Add(kontr);
							}

							// dodawanie Kontrahenta - PLAT (platnika)
							if (!string.IsNullOrEmpty(idPlatnika) && !docs.Kontrahenci.Exists(x => x.Id == idPlatnika))
							{
								var kontr = new ModelKontrahent
												{
													Id = idPlatnika,
													Kod = idPlatnika,
													Nazwa = dvDataView[nIdx]["PLAT_NAZWA"].ToString().CutToLength(50),
													NazwaPelna = dvDataView[nIdx]["PLAT_NAZWA_PELNA"].ToString().CutToLength(200),
													KodPocztowy = dvDataView[nIdx]["PLAT_KOD_POCZTOWY"].ToString().CutToLength(20),
													Miejscowosc = dvDataView[nIdx]["PLAT_MIEJSCOWOSC"].ToString().CutToLength(50),
													UlicaLokal = dvDataView[nIdx]["PLAT_ULICA_LOKAL"].ToString().CutToLength(50),
													NIP = dvDataView[nIdx]["PLAT_NIP"].ToString().StartsWith(dvDataView[nIdx]["PLAT_SYMBOL_KRAJU_KONTRAHENTA"].ToString()) ? dvDataView[nIdx]["PLAT_NIP"].ToString().Substring(dvDataView[nIdx]["PLAT_SYMBOL_KRAJU_KONTRAHENTA"].ToString().Length).Trim().CutToLength(30) : dvDataView[nIdx]["PLAT_NIP"].ToString().CutToLength(30),
													SymbolKraju = dvDataView[nIdx]["PLAT_SYMBOL_KRAJU_KONTRAHENTA"].ToString().CutToLength(3),
													NazwaGrupy = dvDataView[nIdx]["PLAT_NAZWA_GRUPY"].ToString().CutToLength(50),
													IdGrupy = dvDataView[nIdx]["PLAT_ID_GRUPY"].ToString(),
													CzyKontrahentUE = (!string.IsNullOrEmpty(dvDataView[nIdx]["PLAT_CZY_KONTRAHENT_UE"].ToString()) && (bool)dvDataView[nIdx]["PLAT_CZY_KONTRAHENT_UE"] ? "1" : "0"),
													RodzajEwidencji = "1",
													Odbiorca = dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "0" || dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "2" ? "1" : "0",
													Dostawca = dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "0" || dvDataView[nIdx]["PLAT_RODZAJ"].ToString() == "1" ? "1" : "0",
													IdKlasyfikacji = "22",
													NazwaKlasyfikacji = "Ogólna"
												};
								if (idPlatnika == "999999998")
								{
									kontr.IdKlasyfikacji = "24";
									kontr.NazwaKlasyfikacji = "Detalista";
								}
								else if (platOsoba != null)
								{
									kontr.IdKlasyfikacji = (bool)platOsoba ? "24" : "23";
									kontr.NazwaKlasyfikacji = (bool)platOsoba ? "Detalista" : "Podmiot";
								}
								docs.Kontrahenci.Add(kontr);
							}

							// dodawanie Artykulu
							if (docs.Artykuly == null)
								docs.Artykuly = new List<ModelArtykul>();
							// Articles are unique by id across the export. RODZAJ_ARTYKULU 2 maps
							// to U, 4 maps to O, and everything else to T.
							if (!docs.Artykuly.Exists(x => x.Id == dvDataView[nIdx]["ID_ARTYKULU"].ToString()))
							{
								var arty = new ModelArtykul
											   {
												   Id = dvDataView[nIdx]["ID_ARTYKULU"].ToString(),
												   Rodzaj = dvDataView[nIdx]["RODZAJ_ARTYKULU"].ToString() == "2" ? "U" : (dvDataView[nIdx]["RODZAJ_ARTYKULU"].ToString() == "4" ? "O" : "T"),
												   Nazwa = dvDataView[nIdx]["NAZWA_ARTYKULU"].ToString().CutToLength(40),
												   KodKreskowy = dvDataView[nIdx]["KOD_KRESKOWY"].ToString().CutToLength(20),
												   IndeksKatalogowy = dvDataView[nIdx]["INDEKS_KATALOGOWY"].ToString().CutToLength(20),
												   IdKategorii = dvDataView[nIdx]["ID_KATEGORII"].ToString(),
												   NazwaKategorii = dvDataView[nIdx]["NAZWA_KATEGORII"].ToString().CutToLength(50),
												   IdMagazynu = dvDataView[nIdx]["ID_MAGAZYNU"].ToString(),
												   SymbolMagazynu = dvDataView[nIdx]["SYMBOL_MAGAZYNU"].ToString().CutToLength(10)
											   };
								docs.Artykuly.Add(arty);
							}
						}
						// Collects the ids that completed without error; these are the records
						// PotwierdzDokumentySGT marks later. A commercial document spans several
						// rows, but its id is added only once.
						if (!z.Exported.Contains(Convert.ToInt32(dvDataView[nIdx]["ID_DOKUMENTU_ORYG"].ToString())))
							z.Exported.Add(Convert.ToInt32(dvDataView[nIdx]["ID_DOKUMENTU_ORYG"].ToString()));
					}
					catch (Exception ex)
					{
						// A failing row removes its whole document from the output, drops
						// idBiezacy from Exported and logs the document number. If idBiezacy
						// already holds this row's document id, the document's remaining rows
						// reach the dokLast == null skip above.
						if (dokLast != null)
							docs.Dokumenty.Remove(dokLast);
						dokLast = null;
						z.Exported.Remove(idBiezacy);
						resultLines.Add(new FormatedLine { Header = string.Format("Eksport dokumentu '{0}' ", numDoc), Text = ex.Message, Status = FormatedLine.EStatus.Error });
					}
				}
			}

			// zapis xml
			docs.InfoEksportu.LiczbaDokumentow = docs.Dokumenty.Count.ToString();
			try
			{
				// Records are marked only after the documents file is written, inside the same
				// try, so a failed write leaves the database flags unchanged.
				using (var fs = new FileStream(docFile, FileMode.CreateNew))
				using (var sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
				{
					sw.Write(docs.ToString());
				}
				resultLines.Add(new FormatedLine { Header = "Eksport dokumentów ", Text = string.Format("Zapisano plik: '{0}'", docFile), Status = FormatedLine.EStatus.Info });

				foreach (var z in zestawy)
				{
					// Marking applies to database sets only; file records and empty lists are
					// skipped.
					if (source != SourceType.SGT || z == null || z.Exported.Count() == 0)
						continue;
					PotwierdzDokumentySGT(z.IsFinancial, z.Exported);
				}
			}
			catch (Exception ex)
			{
				resultLines.Add(new FormatedLine { Header = "Eksport dokumentów ", Text = ex.Message, Status = FormatedLine.EStatus.Error });
			}

			// zestawienie zmienionych
			var dataOdR = DateTime.Now.AddMonths(-3);
			var dataDoR = DateTime.Now;

			var resultInfoRep = new List<string>();
			var resultLinesRep = new List<FormatedLine>();

			resultInfoRep.Add("Raport z wyeksportowanymi dokumentami, które uległy zmianie.");
			resultInfoRep.Add(string.Format("Zakres od {0} do {1}", dataOdR.ToString("dd-MM-yyyy"), dataDoR.ToString("dd-MM-yyyy")));
			resultInfoRep.Add(string.Format("Data i czas: {0} {1}", dataDoR.ToShortDateString(), dataDoR.ToShortTimeString()));
			resultLinesRep.Add(new FormatedLine { Text = "----------------------------- Szczegóły -----------------------------" });

			// Built for the same checked types and selections as the export; codes without a
			// report case give null and are skipped.
			var zestawyRP = new ModelZestaw[23];
			foreach (ComboItem item in listDokumenty.CheckedItems)
			{
				var IDTyp = (int)item.Value;
				zestawyRP[IDTyp - 1] = PobierzZestawReport(source, IDTyp, dataOdR, dataDoR, idMagazynow, idKas, parametry.PrzedrostekSGT);
			}

			foreach (var z in zestawyRP)
			{
				if (z == null)
					continue;

				var dvDataView = z.dvDataView;
				if (dvDataView == null || dvDataView.Count == 0)
					continue;

				// Same progress stepping as in the export loop.
				var dMax = (decimal)myProgressBar.Maximum;
				var dCount = dvDataView.Count == 0 ? 1 : (decimal)dvDataView.Count;
				decimal dPos;
				var fStep = dMax / dCount;

				dPos = 0;
				myProgressBar.Value = (int)dPos;
				myProgressBar.Visible = true;
				panelWait.Refresh();

				for (var nIdx = 0; nIdx < dvDataView.Count; ++nIdx)
				{
					dPos += fStep;
					myProgressBar.Value = (int)dPos;
					panelWait.Refresh();

					// Each report line is one document or record number.
					resultLinesRep.Add(new FormatedLine { Text = dvDataView[nIdx]["w_Numer"].ToString(), Status = FormatedLine.EStatus.Info });
				}
			}

			Cursor = curStyle;
			myProgressBar.Visible = false;

			// The counts are taken before the header lines are inserted, so they cover only the
			// detail lines.
			var numWarn = resultLines.Count(x => x.Status == FormatedLine.EStatus.Warning);
			var numErr = resultLines.Count(x => x.Status == FormatedLine.EStatus.Error);

			// Inserting at index 0 in reverse order leaves the top as: stars, Ostrzeżeń, Błędów,
			// stars, then the details.
			resultLines.Insert(0, new FormatedLine { Text = "*****************************************************************" });
			resultLines.Insert(0, new FormatedLine { Header = "Błędów: ", Text = numErr.ToString(), Status = FormatedLine.EStatus.Error });
			resultLines.Insert(0, new FormatedLine { Header = "Ostrzeżeń: ", Text = numWarn.ToString(), Status = FormatedLine.EStatus.Warning });
			resultLines.Insert(0, new FormatedLine { Text = "*****************************************************************" });

			// The list always starts with the separator line, so more than one line means at least
			// one record was found. The report form gets an .rtf path inside the export folder and
			// is disposed without ShowDialog.
			if (resultLinesRep.Count > 1)
			{
				var rtfFile = Path.Combine(destFold, string.Format("dok_zmienione_{0}.rtf", DateTime.Now.ToString("yyyyMMdd_HHmmss")));
				using (new frmPodsumowanie(resultInfoRep, resultLinesRep, rtfFile))
				{
				}
			}

			// Processing ends before the summary is shown, and the form shrinks back by the height
			// added at the start.
			m_bProcessing = false;

			panelWait.Visible = false;
			panelWait.Refresh();
			Height -= panelWait.Height;
			cmdExportDef.Enabled = true;

			// The summary gets an empty file path, unlike the report above.
			using (var frm = new frmPodsumowanie(resultInfo, resultLines, string.Empty))
			{
				frm.ShowDialog(this);
			}
		} //cmdExportDef_Click

		/// <summary>
		/// Opens the parameters dialog on the shared connection; the next export reads the saved
		/// values.
		/// </summary>
		private void cmdParameters_Click(object sender, EventArgs e)
		{
			using (var frm = new frmParametry(_connection))
			{
				frm.ShowDialog(this);
			}
		} //cmdParameters_Click

		/// <summary>
		/// Chooses one payment form by testing, in order, which single amount, converted with the
		/// exchange rate and rounded to 2 places, equals the document value; the first match wins.
		/// Example with rate 1 and value 123.45: cash 123.45 gives gotówka (1), while cash 100.00
		/// plus card 23.45 matches nothing and gives mieszana (100).
		/// </summary>
		private ModelFormaPlatnosci GetFormaPlatnosci(decimal kursWaluty, decimal kwWartosc, decimal kwDoZaplaty, decimal kwGotowka, decimal kwKarta, decimal kwKredyt, decimal kwPrzelew, decimal kwGotowkaPrzedplata, decimal kwPrzelewPrzedplata)
		{
			var forma = new ModelFormaPlatnosci();
			if (Math.Round(kwGotowka * kursWaluty, 2) == kwWartosc)
			{
				forma.Nazwa = "gotówka";
				forma.Id = "1";
			}
			else if (Math.Round(kwDoZaplaty * kursWaluty, 2) == kwWartosc)
			{
				// The amount still to pay, when it equals the value, counts as przelew (3).
				forma.Nazwa = "przelew";
				forma.Id = "3";
			}
			else if (Math.Round(kwKarta * kursWaluty, 2) == kwWartosc)
			{
				forma.Nazwa = "karta kredytowa";
				forma.Id = "2";
			}
			else if (Math.Round(kwKredyt * kursWaluty, 2) == kwWartosc)
			{
				forma.Nazwa = "sprzedaż ratalna";
				forma.Id = "10";
			}
			else if (Math.Round(kwPrzelew * kursWaluty, 2) == kwWartosc)
			{
				// The transfer amount and both prepayment amounts all map to przedpłata (6).
				forma.Nazwa = "przedpłata";
				forma.Id = "6";
			}
			else if (Math.Round(kwGotowkaPrzedplata * kursWaluty, 2) == kwWartosc)
			{
				forma.Nazwa = "przedpłata";
				forma.Id = "6";
			}
			else if (Math.Round(kwPrzelewPrzedplata * kursWaluty, 2) == kwWartosc)
			{
				forma.Nazwa = "przedpłata";
				forma.Id = "6";
			}
			else
			{
				forma.Nazwa = "mieszana";
				forma.Id = "100";
			}

			return forma;
		} //GetFormaPlatnosci

		/// <summary>
		/// Lists every payment kind whose positive amount, converted and rounded, is below the
		/// document value, in a fixed order, separated by commas and wrapped in parentheses.
		/// Example with rate 1 and value 123.45: cash 100.00 and card 23.45 give "(gotówka,karta
		/// kredytowa)"; a single full payment gives an empty string.
		/// </summary>
		private string GetFormaPlatnosciInfo(decimal kursWaluty, decimal kwWartosc, decimal kwDoZaplaty, decimal kwGotowka, decimal kwKarta, decimal kwKredyt, decimal kwPrzelew, decimal kwGotowkaPrzedplata, decimal kwPrzelewPrzedplata)
		{
			var str = string.Empty;
			if (Math.Round(kwGotowka * kursWaluty, 2) < kwWartosc && kwGotowka > 0)
			{
				if (!string.IsNullOrEmpty(str))
					str += ",";
				str += "gotówka";
			}
			if (Math.Round(kwDoZaplaty * kursWaluty, 2) < kwWartosc && kwDoZaplaty > 0)
			{
				if (!string.IsNullOrEmpty(str))
					str += ",";
				str += "przelew";
			}
			if (Math.Round(kwKarta * kursWaluty, 2) < kwWartosc && kwKarta > 0)
			{
				if (!string.IsNullOrEmpty(str))
					str += ",";
				str += "karta kredytowa";
			}
			if (Math.Round(kwKredyt * kursWaluty, 2) < kwWartosc && kwKredyt > 0)
			{
				if (!string.IsNullOrEmpty(str))
					str += ",";
				str += "sprzedaż ratalna";
			}
			// The three prepayment-like amounts add a single przedpłata entry, however many of
			// them apply.
			if (Math.Round(kwPrzelew * kursWaluty, 2) < kwWartosc && kwPrzelew > 0
				|| Math.Round(kwGotowkaPrzedplata * kursWaluty, 2) < kwWartosc && kwGotowkaPrzedplata > 0
				|| Math.Round(kwPrzelewPrzedplata * kursWaluty, 2) < kwWartosc && kwPrzelewPrzedplata > 0)
			{
				if (!string.IsNullOrEmpty(str))
					str += ",";
				str += "przedpłata";
			}
			if (!string.IsNullOrEmpty(str))
				return string.Format("({0})", str);

			return "";
		} //GetFormaPlatnosciInfo

		private void cmdDokumentyZaznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listDokumenty, true);
		}

		private void cmdDokumentyOdznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listDokumenty, false);
		}

		private void cmdMagazynyZaznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listMagazyny, true);
		}

		private void cmdMagazynyOdznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listMagazyny, false);
		}

		private void cmdKasyZaznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listKasy, true);
		}

		private void cmdKasyOdznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listKasy, false);
		}

		/// <summary>
		/// Sets every item's check state in one pass; all the select-all and clear-all buttons use
		/// it.
		/// </summary>
		private void SetAllItemsChecked(CheckedListBox list, bool value)
		{
			for (var i = 0; i < list.Items.Count; i++)
			{
				list.SetItemChecked(i, value);
			}
		}

		private void cmdRachunkiZaznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listRachunki, true);
		}

		private void cmdRachunkiOdznacz_Click(object sender, EventArgs e)
		{
			SetAllItemsChecked(listRachunki, false);
		}

		/// <summary>
		/// Runs when the database source becomes checked: directly from FrmMainLoad, and also when
		/// the file choice is cancelled or fails validation. It clears the file label and path,
		/// releases the spreadsheet connection and refills all lists from the database; the event
		/// for the button being unchecked returns at once.
		/// </summary>
		private void rbSourceSGT_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSourceSGT.Checked)
				return;

			checkExported.Visible = true;
			// Shown while the lists load and hidden again at the end.
			lWaitGUI.Visible = true;
			listDokumenty.Items.Clear();
			listMagazyny.Items.Clear();
			listKasy.Items.Clear();
			listRachunki.Items.Clear();

			rbSourceFile.Text = "plik";
			rbSourceFile.Tag = "";

			if (_connectionFile != null)
			{
				if (_connectionFile.State == ConnectionState.Open)
					_connectionFile.Close();
				_connectionFile.Dispose();
				_connectionFile = null;
			}

			PobierzSlownikiSGT();

			lWaitGUI.Visible = false;
		}

		/// <summary>
		/// Switching to the file source asks for a workbook, validates its columns and loads the
		/// register list from it. Cancelling or a failed validation falls back by checking the
		/// database button, whose handler closes the _connectionFile that ValidFile left open and
		/// reloads the database lists.
		/// </summary>
		private void rbSourceFile_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSourceFile.Checked)
				return;

			// Already-exported filtering has no meaning for file rows, so the option is hidden.
			checkExported.Visible = false;
			lWaitGUI.Visible = true;
			listDokumenty.Items.Clear();
			listMagazyny.Items.Clear();
			listKasy.Items.Clear();
			listRachunki.Items.Clear();

			var path = string.Empty;
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				path = openFileDialog.FileName;
			}

			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				rbSourceSGT.Checked = true;
				lWaitGUI.Visible = false;
				return;
			}

			var err = ValidFile(path);
			if (!string.IsNullOrEmpty(err))
			{
				MessageBox.Show(this, "Niepoprawny format pliku." + Environment.NewLine + err, "Walidacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
				rbSourceSGT.Checked = true;
				lWaitGUI.Visible = false;
				return;
			}

			rbSourceFile.Text = "plik: '" + path + "'";
			// The path is kept in Tag, where PobierzKasy and PobierzZestaw read it.
			rbSourceFile.Tag = path;
			PobierzSlownikiFile(path);

			lWaitGUI.Visible = false;
		}

		/// <summary>
		/// Opens _connectionFile on the workbook, with the first row as headers and IMEX=1 so mixed
		/// columns are read as text, then checks that the first sheet has every required column.
		/// Returns the collected messages, empty on success; the connection stays open for later
		/// queries.
		/// </summary>
		private string ValidFile(string filePath)
		{
			var err = string.Empty;
			var columns = new[] { "Lp", "Numer dokumentu", "Rejestr", "Waluta rozliczenia", "Data operacji", "Podmiot", "Nazwa", "Przychód", "Rozchód", "Opis", "Przychód w walucie", "Rozchód w walucie", "Waluta dokumentu", "Kategoria", "Status", "Konto przeciwstawne", "NIP", "TYP", "PESEL" };
			try
			{
				_connectionFile = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;" +
				"Data Source=" + filePath + ";" +
				"Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\";");

				try
				{
					_connectionFile.Open();
				}
				catch (Exception ex)
				{
					// The message is added before rethrowing, so the outer catch appends the
					// provider's message after it.
					err += "Wystąpił problem otwarciem pliku '" + filePath + "'. Możliwe, iż nazwa arkusza jest za długa.";
					throw ex;
				}
				DataTable sheets = _connectionFile.GetSchema("Tables");
				string tableName = sheets.Rows[0]["TABLE_NAME"].ToString();
				using (var com = new OleDbCommand(string.Format("SELECT * FROM [{0}]", tableName), _connectionFile))
				{
					OleDbDataReader myReader = com.ExecuteReader();
					if (myReader != null)
					{
						// Columns are checked only when at least one data row exists; a sheet with
						// headers alone yields no column messages.
						if (myReader.Read())
						{
							for (int i = 0; i < columns.Length; i++)
							{
								var isFinded = false;
								for (var j = 0; j < myReader.FieldCount; j++)
								{
									// Header names are compared after line breaks become spaces
									// and the text is trimmed and lower-cased, so a header split
									// over two lines as Data and operacji matches "Data operacji".
									if (myReader.GetName(j).Replace("\n", " ").ToLower().Trim() == columns[i].ToLower())
									{
										isFinded = true;
										break;
									}
								}
								if (!isFinded)
								{
									err += "\nBrak w pliku kolumny o nazwie '" + columns[i] + "'";
								}
							}
						}
						myReader.Close();
					}
				}

			}
			catch (Exception ex)
			{
				err += "\n" + ex.Message;
			}
			return err;
		}

		/// <summary>
		/// Fills the four selection lists for the database source. PobierzZestawSGT,
		/// PobierzZestawReportSGT and the zestawy array in cmdExportDef_Click rely on the type ids
		/// 1 to 23.
		/// </summary>
		private void PobierzSlownikiSGT()
		{
			listDokumenty.Items.Clear();
			listMagazyny.Items.Clear();
			listKasy.Items.Clear();
			listRachunki.Items.Clear();

			listDokumenty.Items.Add(new ComboItem("dostawa unijna (WDT)", 1));
			listDokumenty.Items.Add(new ComboItem("korekta dostawy unijnej (kor.WDT)", 2));
			listDokumenty.Items.Add(new ComboItem("sprzedaż", 3));
			listDokumenty.Items.Add(new ComboItem("korekta sprzedaży", 4));
			listDokumenty.Items.Add(new ComboItem("sprzedaż usług poza granicami RP", 5));
			listDokumenty.Items.Add(new ComboItem("sprzedaż na eksport", 6));
			listDokumenty.Items.Add(new ComboItem("sprzedaż z odwrotnym obciążeniem", 7));
			listDokumenty.Items.Add(new ComboItem("zakup", 8));
			listDokumenty.Items.Add(new ComboItem("korekta zakupu", 9));
			listDokumenty.Items.Add(new ComboItem("nabycie unijne (WNT)", 10));
			listDokumenty.Items.Add(new ComboItem("korekta nabycia unijnego (kor.WNT)", 11));
			listDokumenty.Items.Add(new ComboItem("zwrot do paragonu", 12));
			listDokumenty.Items.Add(new ComboItem("import w procedurze uproszczonej", 13));
			listDokumenty.Items.Add(new ComboItem("import usług", 14));
			listDokumenty.Items.Add(new ComboItem("zakup z odwrotnym obciążeniem", 15));
			listDokumenty.Items.Add(new ComboItem("kasa przyjmie", 16));
			listDokumenty.Items.Add(new ComboItem("kasa wypłaci", 17));
			listDokumenty.Items.Add(new ComboItem("bank przyjmie", 18));
			listDokumenty.Items.Add(new ComboItem("bank wypłaci", 19));
			listDokumenty.Items.Add(new ComboItem("FS do Paragonu", 20));
			listDokumenty.Items.Add(new ComboItem("sprzedaż detaliczna", 21));
			listDokumenty.Items.Add(new ComboItem("wewnątrzwspólnotowa sprzedaż WSTO-OSS", 22));
			listDokumenty.Items.Add(new ComboItem("korekta wewnątrzwspólnotowej sprzedaży WSTO-OSS", 23));

			using (var com = new OleDbCommand("", _connection))
			{
				// Main warehouse first, then by symbol; item values are integer ids, cast back to
				// int when idMagazynow is built.
				com.CommandText = "SELECT mag_Symbol + ' - ' + mag_Nazwa, mag_Id FROM sl_Magazyn ORDER BY mag_Glowny DESC, mag_Symbol";
				var reader = com.ExecuteReader();
				while (reader.Read())
				{
					listMagazyny.Items.Add(new ComboItem(reader.GetString(0), reader.GetInt32(1)));
				}
				reader.Close();
				// Pre-checks the warehouse passed to the constructor, using the SelectItem
				// extension.
				listMagazyny.SelectItem(_magId);

				// Main register first; item values are integer ids.
				com.CommandText = "SELECT ks_Symbol + ' - ' + ks_Nazwa, ks_Id FROM dks_Kasa ORDER BY ks_Glowna DESC, ks_Symbol";
				reader = com.ExecuteReader();
				while (reader.Read())
				{
					listKasy.Items.Add(new ComboItem(reader.GetString(0), reader.GetInt32(1)));
				}
				reader.Close();

				// Same account filter as PobierzRachunkiFirmoweSGT, with the default account
				// first.
				com.CommandText = "SELECT rb_Nazwa + ' - ' + rb_Numer, rb_Id FROM rb__RachBankowy WHERE rb_Status = 'N' AND rb_TypObiektu = 0 AND rb_IdObiektu = 1 ORDER BY rb_Podstawowy DESC, rb_Nazwa";
				reader = com.ExecuteReader();
				while (reader.Read())
				{
					listRachunki.Items.Add(new ComboItem(reader.GetString(0), reader.GetInt32(1)));
				}
				reader.Close();
			}
		}

		/// <summary>
		/// For the file source only the cash receipt (16) and payout (17) types are offered, and
		/// the registers are the distinct Rejestr values of the first sheet. Item values are the
		/// register names as strings, which is why idKas quotes them. A read error keeps whatever
		/// was collected before it.
		/// </summary>
		private void PobierzSlownikiFile(string filePath)
		{
			listDokumenty.Items.Clear();
			listMagazyny.Items.Clear();
			listKasy.Items.Clear();
			listRachunki.Items.Clear();

			listDokumenty.Items.Add(new ComboItem("kasa przyjmie", 16));
			listDokumenty.Items.Add(new ComboItem("kasa wypłaci", 17));

			var lista = new List<string>();
			try
			{
				DataTable sheets = _connectionFile.GetSchema("Tables");
				string tableName = sheets.Rows[0]["TABLE_NAME"].ToString();
				using (var com = new OleDbCommand(string.Format("SELECT [Rejestr] FROM [{0}]", tableName), _connectionFile))
				{
					OleDbDataReader myReader = com.ExecuteReader();
					if (myReader != null)
					{
						while (myReader.Read())
						{
							var rejestr = Convert.ToString(myReader.GetValue(0));
							if (rejestr != string.Empty && !lista.Contains(rejestr))
								lista.Add(rejestr);
						}
						myReader.Close();
					}
				}
			}
			catch (Exception)
			{
			}

			// Sorted by text with the default comparer before the list is filled.
			lista = lista.OrderBy(x => x).ToList();
			foreach (var kasa in lista)
			{
				listKasy.Items.Add(new ComboItem(kasa, kasa));
			}
		}
	} // frmMain
} // Export2WAPRO
