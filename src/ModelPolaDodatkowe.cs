/*
 * Holds five string values, one per record kind, and renders them as a single POLA_DODATKOWE
 * block.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelPolaDodatkowe
	{
		public string Kontrahent
		{
			get; set;
		}

		public string Artykul
		{
			get; set;
		}

		public string DokumentMagazynowy
		{
			get; set;
		}

		public string DokumentHandlowy
		{
			get; set;
		}

		public string DokumentFinansowy
		{
			get; set;
		}

		/// <summary>
		/// The five tags are always written in this order, one per line. A property left null, as
		/// in the default instance ModelDefinicje substitutes, is still passed to XmlTagFormat.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine("<POLA_DODATKOWE>");
			sb.AppendLine(Kontrahent.XmlTagFormat("KONTRAHENT_POLA_DODATKOWE"));
			sb.AppendLine(Artykul.XmlTagFormat("ARTYKUL_POLA_DODATKOWE"));
			sb.AppendLine(DokumentMagazynowy.XmlTagFormat("DOKUMENT_MAGAZYNOWY_POLA_DODATKOWE"));
			sb.AppendLine(DokumentHandlowy.XmlTagFormat("DOKUMENT_HANDLOWY_POLA_DODATKOWE"));
			sb.AppendLine(DokumentFinansowy.XmlTagFormat("DOKUMENT_FINANSOWY_POLA_DODATKOWE"));
			sb.AppendLine("</POLA_DODATKOWE>");
			return sb.ToString();
		}
	}
}
