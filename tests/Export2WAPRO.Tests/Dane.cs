/*
 * Test helpers that write rows into the PostgreSQL test database through Gui.Sql, drive the
 * document export of frmMain by reflection, and read the exported XML back with LINQ to XML.
 * Katalog points the export parameter at a new empty folder, and Plik searches that folder for the
 * file, so Katalog has to run before the export whose file Plik reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Export2WAPRO.Tests
{
	/// <summary>
	/// Dane testowe w bazie zastępczej i eksport przez okno frmMain.
	/// </summary>
	static class Dane
	{
		/// <summary>
		/// Podmiot, kontrahenci (100 - firma, 101 - osoba fizyczna), magazyny (1 bieżący, 2 główny), kasy, rachunki, towary.
		/// </summary>
		public const string Podstawa =
			"INSERT INTO adr__Ewid VALUES (1, 1, 8, '526-000-00-00'), (10, 5, 1, 'PL5260000000'), (11, 6, 1, '');"
			+ "INSERT INTO sl_Panstwo VALUES (1, 'PL', true);"
			+ "INSERT INTO sl_GrupaKh VALUES (1, 'Hurt');"
			+ "INSERT INTO kh__Kontrahent VALUES (5, false, 0, 1, '', ''), (6, true, 0, 1, '', '');"
			+ "INSERT INTO adr_Historia VALUES (100, 10, 'FIRMA', 'Firma', 'Firma Sp. z o.o.', '00-001', 'Warszawa', 'Prosta 1', 'PL5260000000', 1),"
			+ " (101, 11, 'KOWALSKI', 'Jan Kowalski', 'Jan Kowalski', '30-001', 'Kraków', 'Krzywa 2', '', 1);"
			+ "INSERT INTO sl_Magazyn VALUES (1, 'ABC', 'Sklep', 1, false), (2, 'MAG', 'Magazyn główny', 1, true);"
			+ "INSERT INTO dks_Kasa VALUES (1, 'KG', 'Kasa główna', true), (2, 'K2', 'Kasa druga', false);"
			+ "INSERT INTO rb__RachBankowy VALUES (1, 0, 1, 'Firmowy', 'PKO', '11 2222', 'N', true), (2, 0, 1, 'Zamknięty', 'PKO', '22 3333', 'Z', false),"
			+ " (3, 1, 5, 'Kontrahenta', 'ING', '33 4444', 'N', false);"
			+ "INSERT INTO rb_RachBankowyHistoria VALUES (1, '11 2222');"
			+ "INSERT INTO sl_GrupaTw VALUES (1, 'Towary');"
			+ "INSERT INTO tw__Towar VALUES (1, 'T1', 'Towar A', '5900000000011', '', 1), (2, 'T2', 'Usługa B', '', '', 1);";

		/// <summary>
		/// Dokument handlowy z dziś w magazynie 1; kwoty płatności: wartość, do zapłaty, gotówka, karta, kredyt, przelew, przedpłaty.
		/// </summary>
		public static string Dok(int id, int typ, int podtyp, int rodzajVat, string numer, int adresh = 100, string platnosci = "177, 177, 0, 0, 0, 0, 0, 0", string nrOryg = "")
		{
			// The platnosci string fills the last eight columns, from dok_KwWartosc to
			// dok_KwPrzelewPrzedplata, so it must hold exactly eight comma-separated numbers.
			// adresh fills both the payer and the receiver address ids. The fixed values 150 net
			// and 177 gross match the totals of Pozycje.
			return string.Format("INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Podtyp, dok_RodzajOperacjiVat, dok_NrPelny, dok_NrPelnyOryg, dok_MagId,"
				+ " dok_PlatnikAdreshId, dok_OdbiorcaAdreshId, dok_DataWyst, dok_DataZakonczenia, dok_PlatTermin, dok_CenyTyp, dok_Waluta, dok_WalutaKurs,"
				+ " dok_WartNetto, dok_WartBrutto, dok_WartMag, dok_KwWartosc, dok_KwDoZaplaty, dok_KwGotowka, dok_KwKarta, dok_KwKredyt, dok_KwPrzelew,"
				+ " dok_KwGotowkaPrzedplata, dok_KwPrzelewPrzedplata) VALUES ({0}, {1}, {2}, {3}, '{4}', '{7}', 1, {5}, {5}, CURRENT_DATE, CURRENT_DATE, CURRENT_DATE + 14,"
				+ " 1, 'PLN', 1, 150, 177, -100, {6});", id, typ, podtyp, rodzajVat, numer, adresh, platnosci, nrOryg);
		}

		/// <summary>
		/// Dwie pozycje: 100 netto 23 % i 50 netto 8 %.
		/// </summary>
		public static string Pozycje(int dokId)
		{
			// Position ids are the document id followed by the digit 1 or 2, which is 10 × dokId +
			// 1 and + 2; for example, dokId 7 gives 71 and 72. Distinct document ids therefore
			// always give distinct position ids. The totals come to 150 net, 27 VAT and 177 gross.
			return string.Format("INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_TowRodzaj, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto, ob_WartMag)"
				+ " VALUES ({0}1, {0}, 1, 1, 23, 100, 23, 123, 60), ({0}2, {0}, 2, 2, 8, 50, 4, 54, 40);", dokId);
		}

		/// <summary>
		/// Dokument finansowy z dziś: typ 17 KP, 18 KW (kasa 1), 19 BP, 20 BW (rachunek 1).
		/// </summary>
		public static string Fin(int id, int typ, string numer, decimal wartosc, int adresh = 100, bool transfer = false)
		{
			// Types 17 and 18 get cash box 1 and no account, while types 19 and above get account
			// 1 in both account columns and no cash box. The invariant culture writes 12.5m as
			// 12.5, so a comma decimal separator never splits the value into two SQL values.
			return string.Format("INSERT INTO nz__Finanse (nzf_Id, nzf_Typ, nzf_NumerPelny, nzf_Data, nzf_Tytulem, nzf_IdKasy, nzf_IdRachunku, nzf_IdRachunkuHist,"
				+ " nzf_IdHistoriiAdresu, nzf_TypObiektu, nzf_IdWaluty, nzf_Transfer, nzf_Wartosc, nzf_WartoscWaluta) VALUES ({0}, {1}, '{2}', CURRENT_DATE, 'Zapłata {2}',"
				+ " {3}, {4}, {4}, {5}, 1, 'PLN', {6}, {7}, {7});", id, typ, numer, typ < 19 ? "1" : "NULL", typ < 19 ? "NULL" : "1", adresh, transfer ? "true" : "false",
				wartosc.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Katalog eksportu zapisany w parametrach programu
		/// </summary>
		public static string Katalog()
		{
			// A new GUID-named folder is used on each call, so files from earlier exports cannot
			// be found by Plik. The path goes straight into the Katalog parameter row that
			// ProgramParameters.Read loads.
			var katalog = Path.Combine(Path.GetTempPath(), "e2w_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(katalog);
			Gui.Sql(string.Format("UPDATE Export2WAPRO_Parametry SET par_Wartosc = '{0}' WHERE par_Nazwa = 'Katalog'", katalog));
			return katalog;
		}

		public static void Zaznacz(this CheckedListBox list, params object[] ids)
		{
			// Checks exactly the items whose Value is among ids and unchecks all the others.
			// Contains compares boxed values with Equals, so a boxed int matches an int id but not
			// a long one. Items that are not ComboItem make the cast throw.
			for (var i = 0; i < list.Items.Count; i++)
				list.SetItemChecked(i, ids.Contains(((ComboItem)list.Items[i]).Value));
		}

		/// <summary>
		/// Eksport wybranych rodzajów dokumentów (wewnątrz Gui.Run)
		/// </summary>
		public static void Eksport(frmMain form, params int[] rodzaje)
		{
			// The ints are boxed so that they compare with the ComboItem values in Zaznacz. The
			// click handler is then invoked by reflection with a null sender.
			form.Get<CheckedListBox>("listDokumenty").Zaznacz(rodzaje.Cast<object>().ToArray());
			Gui.Call(form, "cmdExportDef_Click");
		}

		public static XDocument Plik(string katalog, string wzorzec)
		{
			// Subfolders are searched too. When several files match, the one that sorts last by
			// name wins; when none match, Last throws InvalidOperationException.
			return XDocument.Load(Directory.GetFiles(katalog, wzorzec, SearchOption.AllDirectories).OrderBy(x => x).Last());
		}

		public static string[] Wartosci(this XContainer xml, string tag)
		{
			// Returns the values of all descendants with that name in document order. Each value
			// includes the text of any nested elements.
			return xml.Descendants(tag).Select(x => x.Value).ToArray();
		}

		/// <summary>
		/// Nagłówek dokumentu o podanym numerze
		/// </summary>
		public static XElement Dokument(this XDocument dok, string numer)
		{
			// Single throws when no header, or more than one header, has that NUMER. A header
			// without a NUMER child throws NullReferenceException.
			return dok.Descendants("NAGLOWEK_DOKUMENTU").Single(x => x.Element("NUMER").Value == numer);
		}

		public static string Pole(this XElement element, string tag)
		{
			// Takes the first match at any depth, not only among direct children, and throws when
			// there is none.
			return element.Descendants(tag).First().Value;
		}

		public static int DzisDni()
		{
			// Both values are midnights, so TotalDays is a whole number and the cast loses
			// nothing.
			return (int)(DateTime.Today - new DateTime(1800, 12, 28)).TotalDays;
		}
	}
}
