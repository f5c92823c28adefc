/*
 * Checks the lists on the main window that are filled from the database, and the select-all and
 * deselect-all buttons of each list. It also checks the parameters dialog: the values it shows
 * come from Export2WAPRO_Parametry, and the values it saves must take effect in the very next
 * export.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Export2WAPRO.Tests
{
	public class SgtListyTests
	{
		[Fact]
		public void ListsShowKindsWarehousesRegistersAndCompanyAccounts()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa);

			Gui.Run(() =>
			{
				var form = Gui.Open(1);
				var dokumenty = form.Get<CheckedListBox>("listDokumenty").Items();
				Assert.Equal(23, dokumenty.Length);
				Assert.Equal("sprzedaż", dokumenty[2]);
				Assert.Equal("sprzedaż detaliczna", dokumenty[20]);
				Assert.Equal(new[] { "MAG - Magazyn główny", "ABC - Sklep" }, form.Get<CheckedListBox>("listMagazyny").Items());
				// Items(true) gives the ticked entries. Only ABC starts ticked.
				Assert.Equal(new[] { "ABC - Sklep" }, form.Get<CheckedListBox>("listMagazyny").Items(true));
				Assert.Equal(new[] { "KG - Kasa główna", "K2 - Kasa druga" }, form.Get<CheckedListBox>("listKasy").Items());
				// The account is shown with a space as "11 2222", while the definitions export
				// writes it as 112222.
				Assert.Equal(new[] { "Firmowy - 11 2222" }, form.Get<CheckedListBox>("listRachunki").Items());
				form.Close();
			});
		}

		[Fact]
		public void SelectAllAndDeselectAllTickAndUntickEveryItemOfTheirList()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa);

			Gui.Run(() =>
			{
				var form = Gui.Open();
				foreach (var nazwa in new[] { "Dokumenty", "Magazyny", "Kasy", "Rachunki" })
				{
					var list = form.Get<CheckedListBox>("list" + nazwa);
					// Buttons are found by the name pattern cmd + list name + Zaznacz or Odznacz,
					// so renaming either breaks the lookup.
					form.Get<Button>("cmd" + nazwa + "Zaznacz").PerformClick();
					Assert.Equal(list.Items.Count, list.CheckedItems.Count);
					form.Get<Button>("cmd" + nazwa + "Odznacz").PerformClick();
					Assert.Empty(list.CheckedItems);
				}
				form.Close();
			});
		}

		[Fact]
		public void ParametersDialogShowsAndSavesValuesThatTheNextExportUses()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa + Dane.Dok(1, 2, 0, 0, "FS 1/2026") + Dane.Pozycje(1)
				+ "UPDATE Export2WAPRO_Parametry SET par_Wartosc = '1' WHERE par_Nazwa = 'DetalistaPAi';");
			var stary = Dane.Katalog();
			var nowy = Dane.Katalog();
			// The directory parameter is pointed at the old folder so the dialog can be checked to
			// show it.
			Gui.Sql(string.Format("UPDATE Export2WAPRO_Parametry SET par_Wartosc = '{0}' WHERE par_Nazwa = 'Katalog'", stary));
			string[] pokazane = null;

			Gui.Run(() =>
			{
				var form = Gui.Open();
				form.Get<Button>("cmdParameters").PerformClick();
				Dane.Eksport(form, 3);
				form.Close();
			}, f =>
			{
				// The parameters form is filled in and saved. Any other form shown during the run
				// is closed without action.
				if (f is frmParametry)
				{
					pokazane = new[] { f.Get<TextBox>("txtKatalog").Text, f.Get<CheckBox>("checkDetalistaPAi").Checked.ToString(), f.Get<CheckBox>("checkDetalistaFS").Checked.ToString(), f.Get<CheckBox>("checkPrzedrostekSGT").Checked.ToString() };
					f.Get<TextBox>("txtKatalog").Text = nowy;
					f.Get<CheckBox>("checkDetalistaPAi").Checked = false;
					f.Get<CheckBox>("checkPrzedrostekSGT").Checked = true;
					f.Get<Button>("cmdZapisz").PerformClick();
				}
				else
					f.Close();
			});

			// DetalistaPAi shows True because of the update made before the window opened. The
			// other two options show False.
			Assert.Equal(new[] { stary, "True", "False", "False" }, pokazane);
			Assert.Equal("0", Gui.Scalar("SELECT par_Wartosc FROM Export2WAPRO_Parametry WHERE par_Nazwa = 'DetalistaPAi'"));
			// The export after saving must go to the new folder only. With checkPrzedrostekSGT
			// ticked, the number is written as 1/2026 without its FS part.
			Assert.Empty(Directory.GetFileSystemEntries(stary));
			Assert.Equal(new[] { "1/2026" }, Dane.Plik(nowy, "dok_*.xml").Wartosci("NUMER"));
		}
	}
}
