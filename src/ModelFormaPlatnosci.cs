/*
 * Holds a payment form's name and identifier and renders them as one FORMA_PLATNOSCI element, each
 * value on its own line.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelFormaPlatnosci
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
			sb.AppendLine("<FORMA_PLATNOSCI>");
			sb.AppendLine(Nazwa.XmlTagFormat("NAZWA"));
			sb.AppendLine(Id.XmlTagFormat("ID_FORMY"));
			sb.AppendLine("</FORMA_PLATNOSCI>");
			return sb.ToString();
		}
	}
}
