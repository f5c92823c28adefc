using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Pozycja kosztowa dokumentu
	/// </summary>
	public class ModelPozycjaKosztowa
	{
		/// <summary>
		/// Nazwa kosztu/narzutu przykładowo "Transport"
		/// </summary>
		public string NazwaKosztu { get; set; }

		/// <summary>
		/// Wartość netto kosztu/narzutu
		/// </summary>
		public string WartoscNetto { get; set; }

		/// <summary>
		/// Wartość brutto kosztu/narzutu
		/// </summary>
		public string WartoscBrutto { get; set; }

		/// <summary>
		/// Kod stawki VAT kosztu/narzutu
		/// </summary>
		public string KodVAT { get; set; }

		/// <summary>
		/// Numer ID rozrachunku w którym ma zostać ujęty koszt
		/// </summary>
		public string IdRozrachunku { get; set; }

		/// <summary>
		/// Rodzaj kosztu
		/// </summary>
		public string RodzajKosztu { get; set; }

		/// <summary>
		/// Wpływ kosztu/narzutu na VAT
		/// </summary>
		public string WplywNaVAT { get; set; }
		/// <summary>
		/// Writes one POZYCJA_KOSZTOWA block. Net and gross values are separate strings taken as
		/// given, and nothing here checks that gross equals net plus VAT at the KodVAT rate.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<POZYCJA_KOSZTOWA>");
			result.AppendLine(NazwaKosztu.XmlTagFormat("NAZWA_KOSZTU"));
			result.AppendLine(WartoscNetto.XmlTagFormat("WARTOSC_NETTO"));
			result.AppendLine(WartoscBrutto.XmlTagFormat("WARTOSC_BRUTTO"));
			result.AppendLine(KodVAT.XmlTagFormat("KOD_VAT"));
			// IdRozrachunku links the cost to a settlement by id only, and no lookup happens here.
			result.AppendLine(IdRozrachunku.XmlTagFormat("ID_ROZRACHUNKU"));
			result.AppendLine(RodzajKosztu.XmlTagFormat("RODZAJ_KOSZTU"));
			result.AppendLine(WplywNaVAT.XmlTagFormat("WPLYW_NA_VAT"));
			result.AppendLine("</POZYCJA_KOSZTOWA>");

			return result.ToString();
		}
	}
}
