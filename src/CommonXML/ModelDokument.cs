using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Export2WAPRO
{
	/// <summary>
	/// Struktura pojedynczego dokumentu
	/// </summary>
	public class ModelDokument
	{
		/// <summary>
		/// Lista pozycji kosztowych dokumentu
		/// </summary>
		public List<ModelPozycjaKosztowa> PozycjeKosztowe { get; set; }

		/// <summary>
		/// Lista rozliczeń dokumentu
		/// </summary>
		public List<ModelRozliczenie> Rozliczenia { get; set; }

		/// <summary>
		/// Lista funduszy
		/// </summary>
		public List<ModelFundusz> FunduszeRR { get; set; }

		/// <summary>
		/// Nagłówek dokumentu
		/// </summary>
		public ModelNaglowekDokumentu NaglowekDokumentu { get; set; }

		/// <summary>
		/// Lista pojedynczych pozycji dokumentu
		/// </summary>
		public List<ModelPozycja> Pozycje { get; set; }

		/// <summary>
		/// Lista stawek vat dokumentu
		/// </summary>
		public List<ModelStawkaVAT> StawkiVAT { get; set; }
		/// <summary>
		/// The output order is header, positions, cost positions, settlements, VAT rates, then
		/// funds. This differs from the order the properties are declared in, and only these lines
		/// decide it.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<DOKUMENT>");
			// A null header becomes an empty one, so NAGLOWEK_DOKUMENTU is always written. Its
			// ToString already ends with a line break, which is why Append is used here.
			result.Append((NaglowekDokumentu ?? new ModelNaglowekDokumentu()).ToString());
			// Each null list is passed on as an empty list, so the list overload of XmlTagFormat
			// never gets null from here.
			result.Append((Pozycje ?? new List<ModelPozycja>()).XmlTagFormat("POZYCJE_DOKUMENTU"));
			result.Append((PozycjeKosztowe ?? new List<ModelPozycjaKosztowa>()).XmlTagFormat("POZYCJE_KOSZTOWE"));
			result.Append((Rozliczenia ?? new List<ModelRozliczenie>()).XmlTagFormat("ROZLICZENIA"));
			result.Append((StawkiVAT ?? new List<ModelStawkaVAT>()).XmlTagFormat("VAT"));
			result.Append((FunduszeRR ?? new List<ModelFundusz>()).XmlTagFormat("FUNDUSZE_RR"));
			result.AppendLine("</DOKUMENT>");

			return result.ToString();
		}
	}
}
