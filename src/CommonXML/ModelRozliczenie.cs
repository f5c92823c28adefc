using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Struktura model-rozliczenia
	/// </summary>
	public class ModelRozliczenie
	{
		/// <summary>
		/// Id dokumentu handlowego
		/// </summary>
		public string IdDokumentuHandlowego { get; set; }

		/// <summary>
		/// Id dokumentu finansowego
		/// </summary>
		public string IdDokumentuFinansowego { get; set; }

		/// <summary>
		/// Data rozliczenia
		/// </summary>
		public string Data { get; set; }

		/// <summary>
		/// Kwota w walucie systemowej
		/// </summary>
		public string Kwota { get; set; }

		/// <summary>
		/// Kwota w walucie
		/// </summary>
		public string KwotaWaluta { get; set; }

		/// <summary>
		/// Id rozliczenia z dokumentu handlowego
		/// </summary>
		public string IdRozrachunkuHandlowego { get; set; }

		/// <summary>
		/// Id rozliczenia z dokumentu finansowego
		/// </summary>
		public string IdRozrachunkuFinansowego { get; set; }

		/// <summary>
		/// Id rozliczenia
		/// </summary>
		public string IdRozliczenia { get; set; }

		/// <summary>
		/// Id rozliczenia powiązanego
		/// </summary>
		public string IdRozliczeniaZwiazek { get; set; }

		/// <summary>
		/// Numer dokumentu handlowego
		/// </summary>
		public string NumerDokumentuHandlowego { get; set; }

		/// <summary>
		/// Numer dokumentu finansowego
		/// </summary>
		public string NumerDokumentuFinansowego { get; set; }
		/// <summary>
		/// Writes one ROZLICZENIE block. Data goes out as DATA_ROZLICZENIA, Kwota as KWOTA and
		/// KwotaWaluta as KWOTA_W. Both amounts are strings as set, so nothing here converts
		/// between the system currency and the document currency.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<ROZLICZENIE>");
			// The trade-side and finance-side values come in pairs: document id, settlement id and
			// number. Each side is written separately, and nothing checks that the two refer to
			// the same settlement.
			result.AppendLine(IdDokumentuHandlowego.XmlTagFormat("ID_DOKUMENTU_HANDLOWEGO"));
			result.AppendLine(IdDokumentuFinansowego.XmlTagFormat("ID_DOKUMENTU_FINANSOWEGO"));
			result.AppendLine(Data.XmlTagFormat("DATA_ROZLICZENIA"));
			result.AppendLine(Kwota.XmlTagFormat("KWOTA"));
			result.AppendLine(KwotaWaluta.XmlTagFormat("KWOTA_W"));
			result.AppendLine(IdRozrachunkuHandlowego.XmlTagFormat("ID_ROZRACHUNKU_HANDLOWEGO"));
			result.AppendLine(IdRozrachunkuFinansowego.XmlTagFormat("ID_ROZRACHUNKU_FINANSOWEGO"));
			result.AppendLine(IdRozliczenia.XmlTagFormat("ID_ROZLICZENIA"));
			result.AppendLine(IdRozliczeniaZwiazek.XmlTagFormat("ID_ROZLICZENIA_ZWIAZEK"));
			result.AppendLine(NumerDokumentuHandlowego.XmlTagFormat("NUMER_DOKUMENTU_HANDLOWEGO"));
			result.AppendLine(NumerDokumentuFinansowego.XmlTagFormat("NUMER_DOKUMENTU_FINANSOWEGO"));
			result.AppendLine("</ROZLICZENIE>");

			return result.ToString();
		}
	}
}
