/*
 * Builds an XML export document rooted at MAGIK_EKSPORT, with an XML declaration naming UTF-8,
 * from several lists of definition models, two string values and one additional-fields block.
 * ToString writes every section in a fixed order. List sections go through the XmlTagFormat
 * extension for lists, the strings through its string overload, and the additional-fields block
 * through ModelPolaDodatkowe.ToString. Each element model renders its own tags the same way.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Export2WAPRO
{
	public class ModelDefinicje
	{
		public string TypyDokumentow
		{
			get; set;
		}
		public string KategorieAsortymentowe
		{
			get; set;
		}
		public List<ModelMagazyn> Magazyny
		{
			get; set;
		}
		public List<ModelKasa> Kasy
		{
			get; set;
		}
		public List<ModelRachunekFirmy> RachunkiFirmy
		{
			get; set;
		}
		public List<ModelGrupaKh> GrupyKh
		{
			get; set;
		}
		public List<ModelKlasyfikacjaKh> KlasyfikacjeKh
		{
			get; set;
		}
		public ModelPolaDodatkowe PolaDodatkowe
		{
			get; set;
		}
		public List<ModelFormaPlatnosci> FormyPlatnosci
		{
			get; set;
		}
		public List<ModelRodzajOperacjiFinansowej> RodzajeOperacjiFinansowych
		{
			get; set;
		}

		/// <summary>
		/// A null list is replaced by an empty one, so XmlTagFormat still gets a list for each of
		/// its sections. TypyDokumentow and KategorieAsortymentowe are passed as they are, with no
		/// such substitute.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			sb.AppendLine("<MAGIK_EKSPORT>");
			// List sections use Append rather than AppendLine, so any line break after them comes
			// only from the text XmlTagFormat returns.
			sb.Append((Magazyny ?? new List<ModelMagazyn>()).XmlTagFormat("MAGAZYNY"));
			sb.AppendLine(TypyDokumentow.XmlTagFormat("TYPY_DOKUMENTOW"));
			sb.Append((Kasy ?? new List<ModelKasa>()).XmlTagFormat("KASY"));
			sb.Append((RachunkiFirmy ?? new List<ModelRachunekFirmy>()).XmlTagFormat("RACHUNKI_FIRMY"));
			sb.Append((GrupyKh ?? new List<ModelGrupaKh>()).XmlTagFormat("GRUPY_KONTRAHENTOW"));
			sb.Append((KlasyfikacjeKh ?? new List<ModelKlasyfikacjaKh>()).XmlTagFormat("KLASYFIKACJE_KONTRAHENTOW"));
			sb.AppendLine(KategorieAsortymentowe.XmlTagFormat("KATEGORIE_ASORTYMENTOWE"));
			// A null PolaDodatkowe becomes a new instance with all five properties null, so a
			// POLA_DODATKOWE wrapper is still written.
			sb.Append((PolaDodatkowe ?? new ModelPolaDodatkowe()).ToString());
			sb.Append((FormyPlatnosci ?? new List<ModelFormaPlatnosci>()).XmlTagFormat("FORMY_PLATNOSCI"));
			sb.Append((RodzajeOperacjiFinansowych ?? new List<ModelRodzajOperacjiFinansowej>()).XmlTagFormat("RODZAJE_OPERACJI_FINANSOWYCH"));
			sb.AppendLine("</MAGIK_EKSPORT>");
			return sb.ToString();
		}
	}
}
