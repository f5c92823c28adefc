/*
 * Holds a contractor group's name and identifier and renders them as a GRUPA_KONTRAHENTA element
 * through XmlTagFormat.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelGrupaKh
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
			sb.AppendLine("<GRUPA_KONTRAHENTA>");
			sb.AppendLine(Nazwa.XmlTagFormat("NAZWA_GRUPY"));
			sb.AppendLine(Id.XmlTagFormat("ID_GRUPY"));
			sb.AppendLine("</GRUPA_KONTRAHENTA>");
			return sb.ToString();
		}
	}
}
