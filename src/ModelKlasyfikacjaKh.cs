/*
 * Holds a contractor classification's name and identifier and renders them as a
 * KLASYFIKACJA_KONTRAHENTA element, one tag per line via XmlTagFormat.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelKlasyfikacjaKh
	{
		public string Nazwa
		{
			get; set;
		}

		public string Id
		{
			get; set;
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine("<KLASYFIKACJA_KONTRAHENTA>");
			sb.AppendLine(Nazwa.XmlTagFormat("NAZWA_KLASYFIKACJI"));
			sb.AppendLine(Id.XmlTagFormat("ID_KLASYFIKACJI"));
			sb.AppendLine("</KLASYFIKACJA_KONTRAHENTA>");
			return sb.ToString();
		}
	}
}
