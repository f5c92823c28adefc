using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Struktura daty dokumentu
	/// </summary>
	public class ModelDaty
	{
		/// <summary>
		/// Data wystawienia
		/// </summary>
		public string DataWystawienia { get; set; }

		/// <summary>
		/// Data sprzedaży
		/// </summary>
		public string DataSprzedazy { get; set; }

		/// <summary>
		/// Data wpływu
		/// </summary>
		public string DataWplywu { get; set; }

		/// <summary>
		/// Termin płatności
		/// </summary>
		public string TerminPlatnosci { get; set; }
		/// <summary>
		/// Writes the DATY block with its four children in this fixed order. Tag names are
		/// literals, so renaming a property leaves the output unchanged.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<DATY>");
			result.AppendLine(DataWystawienia.XmlTagFormat("DATA_WYSTAWIENIA"));
			result.AppendLine(DataSprzedazy.XmlTagFormat("DATA_SPRZEDAZY"));
			result.AppendLine(DataWplywu.XmlTagFormat("DATA_WPLYWU"));
			result.AppendLine(TerminPlatnosci.XmlTagFormat("TERMIN_PLATNOSCI"));
			result.AppendLine("</DATY>");

			return result.ToString();
		}
	}
}
