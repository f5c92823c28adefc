/*
 * Holds a financial operation kind's name and code and renders them as a
 * RODZAJ_OPERACJI_FINANSOWEJ element. The code goes under KOD_OPERACJI rather than an ID tag.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelRodzajOperacjiFinansowej
	{
		public string Nazwa
		{
			get; set;
		}
		public string Kod
		{
			get; set;
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine("<RODZAJ_OPERACJI_FINANSOWEJ>");
			sb.AppendLine(Nazwa.XmlTagFormat("NAZWA"));
			sb.AppendLine(Kod.XmlTagFormat("KOD_OPERACJI"));
			sb.AppendLine("</RODZAJ_OPERACJI_FINANSOWEJ>");
			return sb.ToString();
		}
	}
}
