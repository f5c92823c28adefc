/*
 * Builds the export XML as text: a UTF-8 declaration, then a MAGIK_EKSPORT root holding the export
 * info followed by the documents, contractors and articles lists, each passed to XmlTagFormat with
 * its own section tag.
 */
using System.Collections.Generic;
using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Plik dokumentów eksportu
	/// </summary>
	public class ModelDokumenty
	{
		public ModelInfoEksportu InfoEksportu { get; set; }

		public List<ModelDokument> Dokumenty { get; set; }

		public List<ModelKontrahent> Kontrahenci { get; set; }

		public List<ModelArtykul> Artykuly { get; set; }

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			sb.AppendLine("<MAGIK_EKSPORT>");
			// A null part is replaced by an empty default object or list, so an unset property
			// causes no NullReferenceException here.
			sb.Append((InfoEksportu ?? new ModelInfoEksportu()).ToString());
			sb.Append((Dokumenty ?? new List<ModelDokument>()).XmlTagFormat("DOKUMENTY"));
			sb.Append((Kontrahenci ?? new List<ModelKontrahent>()).XmlTagFormat("KARTOTEKA_KONTRAHENTOW"));
			sb.Append((Artykuly ?? new List<ModelArtykul>()).XmlTagFormat("KARTOTEKA_ARTYKULOW"));
			sb.AppendLine("</MAGIK_EKSPORT>");
			return sb.ToString();
		}
	}
}
