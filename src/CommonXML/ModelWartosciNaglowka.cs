using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Struktura wartości dokumentu
	/// </summary>
	public class ModelWartosciNaglowka
	{
		/// <summary>
		/// Wartość netto sprzedaży w walucie systemowej
		/// </summary>
		public string NettoSprzedazy { get; set; }

		/// <summary>
		/// Wartość brutto sprzedaży w walucie systemowej
		/// </summary>
		public string BruttoSprzedazy { get; set; }

		/// <summary>
		/// Wartość netto sprzedaży w walucie
		/// </summary>
		public string NettoSprzedazyWaluta { get; set; }

		/// <summary>
		/// Wartość brutto sprzedaży w walucie
		/// </summary>
		public string BruttoSprzedazyWaluta { get; set; }

		/// <summary>
		/// Wartość netto zakupu w walucie systemowej
		/// </summary>
		public string NettoZakupu { get; set; }

		/// <summary>
		/// Wartość brutto zakupu w walucie systemowej
		/// </summary>
		public string BruttoZakupu { get; set; }

		/// <summary>
		/// Suma wartości netto pozycji dokumentu faktury zaliczkowej
		/// </summary>
		public string SumaNettoPozycjiFZal { get; set; }

		/// <summary>
		/// Suma wartości netto pozycji dokumentu faktury zaliczkowej w walucie
		/// </summary>
		public string SumaNettoPozycjiFZalWaluta { get; set; }

		/// <summary>
		/// Wartość rozliczenia w walucie systemowej
		/// </summary>
		public string KwRozrachunek { get; set; }

		/// <summary>
		/// Wartość rozliczenia w walucie
		/// </summary>
		public string KwRozrachunekWaluta { get; set; }

		/// <summary>
		/// Kurs waluty
		/// </summary>
		public string KursWaluty { get; set; }

		/// <summary>
		/// Kurs waluty przyjęcia zewnętrznego
		/// </summary>
		public string KursWalutyPz { get; set; }
		/// <summary>
		/// Writes WARTOSCI_NAGLOWKA in this fixed order. Amounts and rates are strings, so no sum
		/// or conversion is computed here. SumaNettoPozycjiFZal, for example, is not derived from
		/// the positions and comes only from the caller.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<WARTOSCI_NAGLOWKA>");
			result.AppendLine(NettoSprzedazy.XmlTagFormat("NETTO_SPRZEDAZY"));
			result.AppendLine(BruttoSprzedazy.XmlTagFormat("BRUTTO_SPRZEDAZY"));
			result.AppendLine(NettoSprzedazyWaluta.XmlTagFormat("NETTO_SPRZEDAZY_WALUTA"));
			result.AppendLine(BruttoSprzedazyWaluta.XmlTagFormat("BRUTTO_SPRZEDAZY_WALUTA"));
			result.AppendLine(NettoZakupu.XmlTagFormat("NETTO_ZAKUPU"));
			result.AppendLine(BruttoZakupu.XmlTagFormat("BRUTTO_ZAKUPU"));
			// The two advance-invoice sum tags are spelled differently, one in full and one
			// abbreviated and ending in _WAL. Both literals are part of the output as written.
			result.AppendLine(SumaNettoPozycjiFZal.XmlTagFormat("SUMA_NETTO_POZYCJI_FAKTURY_ZALICZKOWEJ"));
			result.AppendLine(SumaNettoPozycjiFZalWaluta.XmlTagFormat("SUMA_NETTO_POZ_FZAL_WAL"));
			// KW_ROZRACH_W uses the same _W suffix for the currency amount as KWOTA_W in
			// ROZLICZENIE.
			result.AppendLine(KwRozrachunek.XmlTagFormat("KW_ROZRACH"));
			result.AppendLine(KwRozrachunekWaluta.XmlTagFormat("KW_ROZRACH_W"));
			result.AppendLine(KursWaluty.XmlTagFormat("KURS_WALUTY"));
			result.AppendLine(KursWalutyPz.XmlTagFormat("KURS_WALUTY_PZ"));
			result.AppendLine("</WARTOSCI_NAGLOWKA>");

			return result.ToString();
		}
	}
}
