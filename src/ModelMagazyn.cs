/*
 * Holds a warehouse's symbol and identifier and renders them as a MAGAZYN element, each value on
 * its own line.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelMagazyn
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
			sb.AppendLine("<MAGAZYN>");
			sb.AppendLine(Symbol.XmlTagFormat("SYMBOL_MAGAZYNU"));
			sb.AppendLine(Id.XmlTagFormat("ID_MAGAZYNU"));
			sb.AppendLine("</MAGAZYN>");
			return sb.ToString();
		}
	}
}
