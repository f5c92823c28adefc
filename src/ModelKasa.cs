/*
 * Holds a cash desk's symbol and identifier and renders them as a KASA element, one XmlTagFormat
 * line each.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelKasa
	{
		public string Symbol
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
			sb.AppendLine("<KASA>");
			sb.AppendLine(Symbol.XmlTagFormat("SYMBOL_KASY"));
			sb.AppendLine(Id.XmlTagFormat("ID_KASY"));
			sb.AppendLine("</KASA>");
			return sb.ToString();
		}
	}
}
