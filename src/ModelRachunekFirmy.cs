/*
 * Holds a company bank account's number, bank name and identifier and renders them as a
 * RACHUNEK_FIRMY element.
 */
using System.Text;

namespace Export2WAPRO
{
	public class ModelRachunekFirmy
	{
		public string Numer
		{
			get; set;
		}
		public string Bank
		{
			get; set;
		}
		public string Id
		{
			get; set;
		}

		/// <summary>
		/// The tags come out in the order number, bank name, identifier, each on its own line.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine("<RACHUNEK_FIRMY>");
			sb.AppendLine(Numer.XmlTagFormat("NUMER_RACHUNKU"));
			sb.AppendLine(Bank.XmlTagFormat("NAZWA_BANKU"));
			sb.AppendLine(Id.XmlTagFormat("ID_RACHUNKU"));
			sb.AppendLine("</RACHUNEK_FIRMY>");
			return sb.ToString();
		}
	}
}
