/*
 * Drives the main window with a spreadsheet as the data source instead of the Subiekt GT database.
 * WybierzPlik picks a file by ticking the file source and answering the open-file dialog through
 * reflection. After that, each test checks the lists built from the file, the fallback when the
 * file is malformed, or the export written from the file. Every test starts from Gui.Reset and the
 * Dane.Podstawa fixture, and the export test checks that exporting from a file leaves the database
 * marks untouched.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Export2WAPRO.Tests
{
	public class PlikTests
	{
		private static string Plik(string nazwa)
		{
			// Test spreadsheets are looked up in a Pliki folder under the test assembly's base
			// directory, so they must be present in the build output.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pliki", nazwa);
		}

		/// <summary>
		/// Wybór źródła "plik" i wskazanie pliku w oknie wyboru
		/// </summary>
		private static void WybierzPlik(frmMain form, string sciezka)
		{
			// Answer is set before the radio button is ticked and cleared right after, so only a
			// dialog raised during the tick gets this path. It types the path into the dialog's
			// private file-name box and presses its private open button.
			Gui.Answer = f =>
			{
				var dialog = typeof(frmMain).GetField("openFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = sciezka;
				((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
			};
			form.Get<RadioButton>("rbSourceFile").Checked = true;
			Gui.Answer = null;
		}

		[Fact]
		public void FileWithoutSomeColumnsNamesEachAndSourceReturnsToSubiektGT()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa);

			var dialogs = Gui.Run(() =>
			{
				var form = Gui.Open();
				WybierzPlik(form, Plik("raport_bez_kolumn.xlsx"));
				// A file without the Kategoria and PESEL columns is rejected. The source goes back
				// to Subiekt GT, and its 23 document kinds are listed again.
				Assert.True(form.Get<RadioButton>("rbSourceSGT").Checked);
				Assert.Equal(23, form.Get<CheckedListBox>("listDokumenty").Items.Count);
				form.Close();
			});

			// Line endings are normalised to \n so the message compares the same whatever
			// Environment.NewLine is.
			Assert.Equal("Niepoprawny format pliku.\n\nBrak w pliku kolumny o nazwie 'Kategoria'\nBrak w pliku kolumny o nazwie 'PESEL'", dialogs.Last().Replace(Environment.NewLine, "\n"));
		}

		[Fact]
		public void ValidFileListsCashKindsAndEachRegisterOnce()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa);

			Gui.Run(() =>
			{
				var form = Gui.Open();
				WybierzPlik(form, Plik("raport_kasowy.xlsx"));
				// For a valid file, the kinds and registers come from the file, each register is
				// listed once, and no warehouse is offered.
				Assert.Equal(new[] { "kasa przyjmie", "kasa wypłaci" }, form.Get<CheckedListBox>("listDokumenty").Items());
				Assert.Equal(new[] { "KASA", "KASA2" }, form.Get<CheckedListBox>("listKasy").Items());
				Assert.Empty(form.Get<CheckedListBox>("listMagazyny").Items);
				Assert.Equal("plik: '" + Plik("raport_kasowy.xlsx") + "'", form.Get<RadioButton>("rbSourceFile").Text);
				form.Close();
			});
		}

		[Fact]
		public void FileExportWritesCashDocumentsOfTheRegisterAndPeriodAndMarksNothing()
		{
			Gui.Reset();
			// The database holds a KP and an FS with status 2. The last two assertions show that
			// the file export neither marks the KP nor writes a changed-documents report.
			Gui.Sql(Dane.Podstawa + Dane.Fin(1, 17, "KP 1/2026", 5) + Dane.Dok(2, 2, 0, 0, "FS 1/2026") + "UPDATE dok__Dokument SET dok_StatusKsieg = 2;");
			var katalog = Dane.Katalog();

			Gui.Run(() =>
			{
				// Polish culture is set for this run, yet the amounts below use a dot, so the
				// written values do not follow the thread culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
				var form = Gui.Open();
				WybierzPlik(form, Plik("raport_kasowy.xlsx"));
				form.Get<CheckedListBox>("listKasy").Zaznacz("KASA");
				form.Get<DateTimePicker>("dtpDataOd").Value = new DateTime(2026, 3, 1);
				form.Get<DateTimePicker>("dtpDataDo").Value = new DateTime(2026, 3, 31);
				Dane.Eksport(form, 16, 17);
				form.Close();
			});

			var dok = Dane.Plik(katalog, "dok_*.xml");
			// These numbers come from the spreadsheet (KP/1/2026 style), not from the KP 1/2026
			// record in the database.
			var numery = new[] { "KP/1/2026", "KP/2/2026", "KW/1/2026" };
			Assert.Equal(numery, dok.Wartosci("NUMER"));
			Assert.Equal(new[] { "KP", "KP", "KW" }, dok.Wartosci("TYP_DOKUMENTU"));
			var naglowki = numery.Select(x => dok.Dokument(x)).ToList();
			Assert.Equal(new[] { "100.5", "20", "40" }, naglowki.Select(x => x.Pole("BRUTTO_SPRZEDAZY")));
			Assert.Equal(new[] { "100.5", "20", "40" }, dok.Wartosci("WARTOSC_BRUTTO"));
			// Dates are day counts from 28 December 1800. The offsets 0, 2 and 1 put KP/1 on 10
			// March, KP/2 on 12 March and KW/1 on 11 March.
			Assert.Equal(new[] { 0, 2, 1 }.Select(x => ((int)(new DateTime(2026, 3, 10 + x) - new DateTime(1800, 12, 28)).TotalDays).ToString()), naglowki.Select(x => x.Pole("DATA_WYSTAWIENIA")));
			Assert.Equal(new[] { "Wpłata", "Utarg", "Zakup" }, naglowki.Select(x => x.Pole("OPIS")));
			Assert.Equal(new[] { "Sprzedaż", "Utarg", "Zakupy" }, naglowki.Select(x => x.Element("POLA_DODATKOWE").Element("POLE2").Pole("WARTOSC_POLA")));
			Assert.Equal(new[] { "KOWALS", "999999998", "526000" }, naglowki.Select(x => x.Pole("ID_KONTRAHENTA")));
			var kontrahenci = dok.Descendants("KONTRAHENT").ToDictionary(x => x.Pole("ID_KONTRAHENTA"), x => x.Pole("NAZWA"));
			// The expected name has two spaces after the colon.
			Assert.Equal("pracownik:  Jan Kowalski", kontrahenci["KOWALS"]);
			Assert.Equal("Detalista", kontrahenci["999999998"]);
			Assert.Equal("Firma Sp. z o.o.", kontrahenci["526000"]);
			Assert.Equal(0, Gui.Scalar("SELECT nzf_Import FROM nz__Finanse"));
			Assert.Empty(Directory.GetFiles(katalog, "dok_zmienione_*", SearchOption.AllDirectories));
		}
	}
}
