/*
 * Tests export from the Subiekt GT database end to end. Each test resets the database, loads
 * fixtures built by Dane, opens the main window inside Gui.Run and calls Dane.Eksport. It then
 * reads the written XML files, the RTF report, the collected dialog texts or the database.
 * Together the tests cover the checks made before export, the WAPRO type given to each document
 * kind, the marking of exported documents, the report of changed documents, and per-document
 * errors in the summary.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Export2WAPRO.Tests
{
	public class SgtEksportTests
	{
		[Fact]
		public void ExportChecksShowTheirMessageAndWriteNothing()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa);
			// katalog stays null until after the first export, and the first expected message is
			// the missing-directory one.
			string katalog = null;

			var dialogs = Gui.Run(() =>
			{
				var form = Gui.Open();
				Dane.Eksport(form, 3);
				katalog = Dane.Katalog();
				// A start date after today gives the wrong-period message. The date is then reset
				// so the later attempts get past this check.
				form.Get<DateTimePicker>("dtpDataOd").Value = DateTime.Today.AddDays(1);
				Dane.Eksport(form, 3);
				form.Get<DateTimePicker>("dtpDataOd").Value = DateTime.Today;
				// No kinds are passed, so the no-document-type check fires.
				Dane.Eksport(form);
				// After this call, the kind 3 export reports no warehouse. Kind 16 then reports no
				// register, and kind 18 reports no bank account.
				form.Get<CheckedListBox>("listMagazyny").Zaznacz();
				Dane.Eksport(form, 3);
				Dane.Eksport(form, 16);
				Dane.Eksport(form, 18);
				form.Close();
			});

			Assert.Equal(new[]
			{
				"Nie wskazano w parametrach programu poprawnego katalogu do zapisu eksportownych danych.",
				"Wybrano niepoprawny okres.",
				"Nie wybrano żadnego typu dokumentu.",
				"Nie wybrano żadnego magazynu.",
				"Nie wybrano żadnej kasy.",
				"Nie wybrano żadnego rachunku bankowego podmiotu."
			}, dialogs);
			// None of the six attempts may leave anything in the export directory.
			Assert.Empty(Directory.GetFileSystemEntries(katalog));
		}

		[Fact]
		public void SalesInvoiceGivesDefinitionsAndDocument()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa + Dane.Dok(1, 2, 0, 0, "FS 1/2026") + Dane.Pozycje(1));
			var katalog = Dane.Katalog();

			Gui.Run(() =>
			{
				var form = Gui.Open();
				Dane.Eksport(form, 3);
				form.Close();
			});

			var def = Dane.Plik(katalog, "def_*.xml");
			// The definitions file lists warehouses, registers, the company account, the group and
			// the classifications, in the asserted order, e.g. ABC before MAG.
			Assert.Equal(new[] { "ABC", "MAG" }, def.Wartosci("SYMBOL_MAGAZYNU"));
			Assert.Equal(new[] { "KG", "K2" }, def.Wartosci("SYMBOL_KASY"));
			Assert.Equal(new[] { "112222" }, def.Wartosci("NUMER_RACHUNKU"));
			Assert.Equal(new[] { "Hurt" }, def.Wartosci("NAZWA_GRUPY"));
			Assert.Equal(new[] { "Ogólna", "Podmiot", "Detalista" }, def.Wartosci("NAZWA_KLASYFIKACJI"));
			Assert.Equal(13, def.Wartosci("ID_FORMY").Length);

			var dok = Dane.Plik(katalog, "dok_*.xml");
			var naglowek = dok.Dokument("FS 1/2026");
			Assert.Equal("1", dok.Root.Element("INFO_EKSPORTU").Pole("LICZBA_DOKUMENTOW"));
			Assert.Equal("FV", naglowek.Pole("TYP_DOKUMENTU"));
			Assert.Equal("przelew", naglowek.Pole("FORMA_PLATNOSCI"));
			Assert.Equal("3", naglowek.Pole("ID_FORMY_PLAT"));
			// Dane.DzisDni is today as a day count. The payment term asserted next is 14 days
			// later.
			Assert.Equal(Dane.DzisDni().ToString(), naglowek.Pole("DATA_WYSTAWIENIA"));
			Assert.Equal((Dane.DzisDni() + 14).ToString(), naglowek.Pole("TERMIN_PLATNOSCI"));
			Assert.Equal("150.0000", naglowek.Pole("NETTO_SPRZEDAZY"));
			// The gross is 150 net plus 23 and 4 of VAT from the two rates below, giving 177.
			Assert.Equal("177.0000", naglowek.Pole("BRUTTO_SPRZEDAZY"));
			Assert.Equal(2, dok.Descendants("POZYCJA_DOKUMENTU").Count());
			var stawki = dok.Descendants("STAWKA").ToList();
			// VAT codes are padded to three characters, so 8 comes out as "8  ".
			Assert.Equal(new[] { "23 ", "8  " }, stawki.Select(x => x.Pole("KOD_VAT")));
			Assert.Equal(new[] { "100.0000", "50.0000" }, stawki.Select(x => x.Pole("NETTO")));
			Assert.Equal(new[] { "23.0000", "4.0000" }, stawki.Select(x => x.Pole("VAT")));
			var kontrahent = dok.Descendants("KONTRAHENT").Single();
			Assert.Equal("100", kontrahent.Pole("ID_KONTRAHENTA"));
			Assert.Equal("5260000000", kontrahent.Pole("NIP"));
			Assert.Equal("Podmiot", kontrahent.Pole("NAZWA_KLASYFIKACJI"));
			Assert.Equal(new[] { "Towar A", "Usługa B" }, dok.Wartosci("NAZWA_ARTYKULU"));
			Assert.Equal(new[] { "T", "U" }, dok.Wartosci("RODZAJ_ARTYKULU"));
		}

		[Fact]
		public void PurchaseCorrectionCashBankAndReceiptComeOutAsTheirKinds()
		{
			Gui.Reset();
			// The fixture holds a purchase with original number ZAK/7, a sales correction pointing
			// to FS 1/2026, a retail receipt, a KP, a KW flagged as a transfer, and two bank
			// records with empty numbers. The purchase also gets payer 101.
			Gui.Sql(Dane.Podstawa
				+ Dane.Dok(1, 1, 0, 0, "FZ 1/2026", nrOryg: "ZAK/7") + Dane.Pozycje(1)
				+ Dane.Dok(2, 6, 0, 0, "KFS 1/2026") + Dane.Pozycje(2) + "UPDATE dok__Dokument SET dok_DoDokNrPelny = 'FS 1/2026' WHERE dok_Id = 2;"
				+ Dane.Dok(3, 21, 0, 0, "PA 1/2026") + Dane.Pozycje(3)
				+ Dane.Fin(11, 17, "KP 1/2026", 50) + Dane.Fin(12, 18, "KW 1/2026", 20, transfer: true)
				+ Dane.Fin(13, 19, "", 300) + Dane.Fin(14, 20, "", 40)
				+ "UPDATE dok__Dokument SET dok_PlatnikAdreshId = 101 WHERE dok_Id = 1; UPDATE kh__Kontrahent SET kh_Rodzaj = CASE kh_Id WHEN 5 THEN 1 ELSE 2 END;");
			var katalog = Dane.Katalog();

			Gui.Run(() =>
			{
				var form = Gui.Open();
				form.Get<CheckedListBox>("listKasy").Zaznacz(1);
				form.Get<CheckedListBox>("listRachunki").Zaznacz(1);
				// A register and an account are ticked first, since the checks in the previous
				// test reject the cash and bank kinds without them.
				Dane.Eksport(form, 4, 8, 16, 17, 18, 19, 21);
				form.Close();
			});

			var dok = Dane.Plik(katalog, "dok_*.xml");
			// The order of types in the file is asserted, so a change in export ordering fails
			// here even if every document is right.
			Assert.Equal(new[] { "FVk", "FZ", "KP", "KW", "BP", "BW", "PR" }, dok.Wartosci("TYP_DOKUMENTU"));
			// The purchase is found by its original number ZAK/7 rather than FZ 1/2026.
			var zakup = dok.Dokument("ZAK/7");
			Assert.Equal("Z", zakup.Pole("ZAKUP_SPRZEDAZ"));
			var korekta = dok.Dokument("KFS 1/2026");
			Assert.Equal("1", korekta.Pole("CZY_DOKUMENT_KOREKTY"));
			Assert.Equal("FS 1/2026", korekta.Pole("NR_DOK_ORYG"));
			var kp = dok.Dokument("KP 1/2026");
			Assert.Equal(new[] { "F", "KG", "100", "50.0000" }, new[] { kp.Pole("RODZAJ_DOKUMENTU"), kp.Pole("SYMBOL_KASY"), kp.Pole("ID_KONTRAHENTA"), kp.Pole("BRUTTO_SPRZEDAZY") });
			// The transfer KW is given contractor 999999999, which is classified as Podmiot below.
			Assert.Equal("999999999", dok.Dokument("KW 1/2026").Pole("ID_KONTRAHENTA"));
			// Bank records with an empty number are found as "BP 13" and "BW 14": the kind symbol
			// plus the record id.
			var bp = dok.Dokument("BP 13");
			Assert.Equal(new[] { "112222", "300.0000" }, new[] { bp.Pole("NUMER_RACHUNKU"), bp.Pole("BRUTTO_SPRZEDAZY") });
			Assert.Equal("BW", dok.Dokument("BW 14").Pole("TYP_DOKUMENTU"));
			Assert.Equal("999999998", dok.Dokument("PA 1/2026").Pole("ID_KONTRAHENTA"));
			var kontrahenci = dok.Descendants("KONTRAHENT").ToDictionary(x => x.Pole("ID_KONTRAHENTA"), x => x.Pole("NAZWA_KLASYFIKACJI"));
			Assert.Equal("Detalista", kontrahenci["999999998"]);
			Assert.Equal("Podmiot", kontrahenci["999999999"]);
			// Payer 101 is written as a customer and not as a supplier.
			var platnik = dok.Descendants("KONTRAHENT").Single(x => x.Pole("ID_KONTRAHENTA") == "101");
			Assert.Equal(new[] { "1", "0" }, new[] { platnik.Pole("ODBIORCA"), platnik.Pole("DOSTAWCA") });
		}

		[Fact]
		public void ExportedDocumentsAreMarkedAndLeftOutNextTimeUnlessTicked()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa + Dane.Dok(1, 2, 0, 0, "FS 1/2026") + Dane.Pozycje(1) + Dane.Fin(11, 17, "KP 1/2026", 50));
			var katalog = Dane.Katalog();
			var liczby = new string[3];

			Gui.Run(() =>
			{
				var form = Gui.Open();
				form.Get<CheckedListBox>("listKasy").Zaznacz(1);
				for (var i = 0; i < 3; i++)
				{
					// Only the third run ticks the option to include documents exported before.
					form.Get<CheckBox>("checkExported").Checked = i == 2;
					Dane.Eksport(form, 3, 16);
					liczby[i] = Dane.Plik(katalog, "dok_*.xml").Root.Element("INFO_EKSPORTU").Pole("LICZBA_DOKUMENTOW");
					System.Threading.Thread.Sleep(1000);
				}
				// The option must be unticked again after the export that used it.
				Assert.False(form.Get<CheckBox>("checkExported").Checked);
				form.Close();
			});

			// The first run exports the FS and the KP (2). The second run finds both marked and
			// exports nothing (0). The third run, with the option ticked, includes them again (2).
			Assert.Equal(new[] { "2", "0", "2" }, liczby);
			// The marks are dok_StatusKsieg 1 for the document and nzf_Import 1 for the finance
			// record.
			Assert.Equal(1, Gui.Scalar("SELECT dok_StatusKsieg FROM dok__Dokument"));
			Assert.Equal(1, Gui.Scalar("SELECT nzf_Import FROM nz__Finanse"));
		}

		[Fact]
		public void ChangedDocumentsReportListsStatusTwoDocumentsOfLastThreeMonths()
		{
			Gui.Reset();
			// Document 1 keeps its fixture status. Document 2 has status 2 and is dated 10 days
			// ago, and document 3 has status 2 and is dated 120 days ago. Only document 2 falls
			// inside the three months the report covers.
			Gui.Sql(Dane.Podstawa + Dane.Dok(1, 2, 0, 0, "FS 1/2026") + Dane.Dok(2, 2, 0, 0, "FS 2/2026") + Dane.Dok(3, 2, 0, 0, "FS 3/2026")
				+ "UPDATE dok__Dokument SET dok_StatusKsieg = 2, dok_DataWyst = CURRENT_DATE - 10 WHERE dok_Id = 2;"
				+ "UPDATE dok__Dokument SET dok_StatusKsieg = 2, dok_DataWyst = CURRENT_DATE - 120 WHERE dok_Id = 3;");
			var katalog = Dane.Katalog();

			Gui.Run(() =>
			{
				var form = Gui.Open();
				Dane.Eksport(form, 3);
				form.Close();
			});

			var rtf = File.ReadAllText(Directory.GetFiles(katalog, "dok_zmienione_*.rtf", SearchOption.AllDirectories).Single());
			Assert.StartsWith("{\\rtf", rtf);
			Assert.Contains("FS 2/2026", rtf);
			Assert.DoesNotContain("FS 1/2026", rtf);
			Assert.DoesNotContain("FS 3/2026", rtf);
		}

		[Fact]
		public void SummaryShowsCountsAndLinesAndAFailedDocumentDoesNotStopOthers()
		{
			Gui.Reset();
			// FS 2/2026 loses its exchange rate, and position 32 loses its net value. Per the
			// assertions, these fail FS 2/2026 and FS 3/2026 while FS 1/2026 is still written.
			Gui.Sql(Dane.Podstawa + Dane.Dok(1, 2, 0, 0, "FS 1/2026") + Dane.Pozycje(1) + Dane.Dok(2, 2, 0, 0, "FS 2/2026") + Dane.Pozycje(2)
				+ Dane.Dok(3, 2, 0, 0, "FS 3/2026") + Dane.Pozycje(3) + "UPDATE dok__Dokument SET dok_WalutaKurs = NULL WHERE dok_Id = 2; UPDATE dok_Pozycja SET ob_WartNetto = NULL WHERE ob_Id = 32;");
			var katalog = Dane.Katalog();

			var dialogs = Gui.Run(() =>
			{
				var form = Gui.Open();
				Dane.Eksport(form, 3);
				form.Close();
			});

			// Exactly one dialog is expected, the summary, which is split into lines on \n.
			var linie = dialogs.Single().Split('\n');
			Assert.Equal("Podsumowanie", linie[0]);
			Assert.Equal("Eksport danych do formatu systemu WAPRO.", linie[1]);
			Assert.StartsWith("Katalog eksportu: '" + katalog, linie[2]);
			Assert.Contains("Ostrzeżeń: 0", linie);
			Assert.Contains("Błędów: 2", linie);
			Assert.Contains(linie, x => x.StartsWith("Eksport dokumentu 'FS 2/2026' "));
			Assert.Contains(linie, x => x.StartsWith("Eksport dokumentu 'FS 3/2026' "));
			Assert.Contains(linie, x => x.StartsWith("Eksport dokumentów Zapisano plik: "));
			var dok = Dane.Plik(katalog, "dok_*.xml");
			Assert.Equal(new[] { "FS 1/2026" }, dok.Wartosci("NUMER"));
			Assert.Equal(2, dok.Descendants("POZYCJA_DOKUMENTU").Count());
			// string_agg in id order gives "100": only document 1 is marked as exported.
			Assert.Equal("100", Gui.Scalar("SELECT string_agg(dok_StatusKsieg::text, '' ORDER BY dok_Id) FROM dok__Dokument"));
		}
	}
}
