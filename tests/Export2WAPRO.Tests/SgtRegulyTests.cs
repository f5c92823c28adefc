/*
 * Checks rules the export applies to Subiekt GT documents. The payment form is chosen by where the
 * paid amount sits. The retail customer replaces the real one under the DetalistaFS and
 * DetalistaPAi parameters. Advance, final and correction flags follow the document subtype. Each
 * test exports once or twice and compares NAGLOWEK_DOKUMENTU fields in fixture order.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Export2WAPRO.Tests
{
	public class SgtRegulyTests
	{
		[Fact]
		public void PaymentFormFollowsTheAmountPaidAndMixedPaymentIsDescribed()
		{
			Gui.Reset();
			// Each platnosci list starts with the total 177, and the slot that holds the full
			// amount picks the form: third gotówka, fourth karta, fifth raty, sixth przedpłata. FS
			// 5/2026 splits 100 into the second slot and 77 into the third, giving mieszana.
			Gui.Sql(Dane.Podstawa + "INSERT INTO sl_FormaPlatnosci VALUES (1, 'Visa'), (2, 'Raty');"
				+ Dane.Dok(1, 2, 0, 0, "FS 1/2026", platnosci: "177, 0, 177, 0, 0, 0, 0, 0") + Dane.Pozycje(1)
				+ Dane.Dok(2, 2, 0, 0, "FS 2/2026", platnosci: "177, 0, 0, 177, 0, 0, 0, 0") + Dane.Pozycje(2)
				+ Dane.Dok(3, 2, 0, 0, "FS 3/2026", platnosci: "177, 0, 0, 0, 177, 0, 0, 0") + Dane.Pozycje(3)
				+ Dane.Dok(4, 2, 0, 0, "FS 4/2026", platnosci: "177, 0, 0, 0, 0, 177, 0, 0") + Dane.Pozycje(4)
				+ Dane.Dok(5, 2, 0, 0, "FS 5/2026", platnosci: "177, 100, 77, 0, 0, 0, 0, 0") + Dane.Pozycje(5)
				+ "UPDATE dok__Dokument SET dok_KartaId = 1, dok_KredytId = 2;");
			var katalog = Dane.Katalog();

			Gui.Run(() =>
			{
				var form = Gui.Open();
				Dane.Eksport(form, 3);
				form.Close();
			});

			var naglowki = Dane.Plik(katalog, "dok_*.xml").Descendants("NAGLOWEK_DOKUMENTU").ToList();
			Assert.Equal(new[] { "gotówka", "karta kredytowa", "sprzedaż ratalna", "przedpłata", "mieszana" }, naglowki.Select(x => x.Pole("FORMA_PLATNOSCI")));
			Assert.Equal(new[] { "1", "2", "10", "6", "100" }, naglowki.Select(x => x.Pole("ID_FORMY_PLAT")));
			// POLE1 carries the card and credit names through dok_KartaId 1 (Visa) and
			// dok_KredytId 2 (Raty). The mixed payment gets a fixed text instead.
			Assert.Equal(new[] { "", "Visa", "Raty", "", "WIELE FORM PŁATNOSCI" }, naglowki.Select(x => x.Element("POLA_DODATKOWE").Element("POLE1").Pole("WARTOSC_POLA")));
			Assert.Equal(new[] { "", "", "", "", "(gotówka,przelew)" }, naglowki.Select(x => x.Pole("OPIS")));
		}

		[Fact]
		public void RetailOptionsTurnPersonsInvoicesAndNamedReceiptsIntoRetailCustomer()
		{
			Gui.Reset();
			Gui.Sql(Dane.Podstawa
				+ Dane.Dok(1, 2, 0, 0, "FS 1/2026", adresh: 101) + Dane.Pozycje(1)
				+ Dane.Dok(2, 2, 0, 0, "FS 2/2026") + Dane.Pozycje(2)
				+ Dane.Dok(3, 21, 2, 0, "PAi 1/2026") + Dane.Pozycje(3)
				+ Dane.Fin(11, 17, "KP 1/2026", 177, adresh: 101) + Dane.Fin(12, 17, "KP 2/2026", 177)
				+ "UPDATE nz__Finanse SET nzf_IdDokumentAuto = CASE nzf_Id WHEN 11 THEN 1 ELSE 3 END;");
			var katalog = Dane.Katalog();
			var kontrahenci = new string[2][];

			Gui.Run(() =>
			{
				var form = Gui.Open();
				form.Get<CheckedListBox>("listKasy").Zaznacz(1);
				for (var i = 0; i < 2; i++)
				{
					// The first pass sets both retail parameters to 0, and the second sets them to
					// 1.
					Gui.Sql(string.Format("UPDATE Export2WAPRO_Parametry SET par_Wartosc = '{0}' WHERE par_Nazwa IN ('DetalistaFS', 'DetalistaPAi')", i));
					// Ticked on each pass so that the second pass exports again the documents
					// marked by the first.
					form.Get<CheckBox>("checkExported").Checked = true;
					Dane.Eksport(form, 3, 16, 21);
					var dok = Dane.Plik(katalog, "dok_*.xml");
					kontrahenci[i] = new[] { "FS 1/2026", "FS 2/2026", "PAi 1/2026", "KP 1/2026", "KP 2/2026" }.Select(x => dok.Dokument(x).Pole("ID_KONTRAHENTA")).ToArray();
					System.Threading.Thread.Sleep(1000);
				}
				form.Close();
			});

			// With the options off, FS 1/2026 and KP 1/2026 keep address 101, and the rest get
			// contractor 100.
			Assert.Equal(new[] { "101", "100", "100", "101", "100" }, kontrahenci[0]);
			// With the options on, FS 1/2026, the PAi and both KPs, which are linked to documents
			// 1 and 3 through nzf_IdDokumentAuto, become 999999998. FS 2/2026 stays 100.
			Assert.Equal(new[] { "999999998", "100", "999999998", "999999998", "999999998" }, kontrahenci[1]);
		}

		[Fact]
		public void AdvanceFinalAndCorrectionFlagsFollowTheSubtype()
		{
			Gui.Reset();
			// The fixture holds an advance invoice (subtype 4), a final invoice (subtype 5), a
			// correction of the advance (subtype 2), a correction tied to the final FS 2/2026 via
			// dok_DoDokId, and a plain correction.
			Gui.Sql(Dane.Podstawa
				+ Dane.Dok(1, 2, 4, 0, "FZAL 1/2026") + Dane.Pozycje(1)
				+ Dane.Dok(2, 2, 5, 0, "FS 2/2026") + Dane.Pozycje(2)
				+ Dane.Dok(3, 6, 2, 0, "KFZAL 1/2026") + Dane.Pozycje(3)
				+ Dane.Dok(4, 6, 0, 0, "KFS 2/2026") + Dane.Pozycje(4)
				+ Dane.Dok(5, 6, 0, 0, "KFS 5/2026") + Dane.Pozycje(5)
				+ "UPDATE dok__Dokument SET dok_DoDokId = 2 WHERE dok_Id = 4;");
			var katalog = Dane.Katalog();

			Gui.Run(() =>
			{
				var form = Gui.Open();
				Dane.Eksport(form, 3, 4);
				form.Close();
			});

			var flagi = Dane.Plik(katalog, "dok_*.xml").Descendants("NAGLOWEK_DOKUMENTU").Select(x => string.Join(" ",
				new[] { "CZY_FAKTURA_ZALICZKOWA", "CZY_FAKTURA_KONCOWA", "CZY_DOKUMENT_KOREKTY", "CZY_KOREKTA_FZAL", "CZY_KOREKTA_FZAL_KONCOWEJ" }.Select(t => x.Pole(t))) + " " + x.Pole("OPIS"));
			// Trim drops the trailing space left when OPIS is empty.
			Assert.Equal(new[]
			{
				"1 0 0 0 0 faktura zaliczka",
				"0 1 0 0 0 f-ra końcowa do zaliczki",
				"0 0 1 1 0",
				"0 0 1 0 1",
				"0 0 1 0 0"
			}, flagi.Select(x => x.Trim()));
		}
	}
}
