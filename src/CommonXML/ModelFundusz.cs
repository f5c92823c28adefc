using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Fundusz
	/// </summary>
	public class ModelFundusz
	{
		/// <summary>
		/// Numer ID funduszu
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Wartość potrącenia
		/// </summary>
		public string WartoscPotracenia { get; set; }

		/// <summary>
		/// Wartość odniesienia
		/// </summary>
		public string WartoscOdniesienia { get; set; }
		/// <summary>
		/// Id is written under ID_FPROM, a name not taken from the property. The three children
		/// keep this order.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<FUNDUSZ>");
			result.AppendLine(Id.XmlTagFormat("ID_FPROM"));
			result.AppendLine(WartoscPotracenia.XmlTagFormat("WARTOSC_POTRACENIA"));
			result.AppendLine(WartoscOdniesienia.XmlTagFormat("WARTOSC_ODNIESIENIA"));
			result.AppendLine("</FUNDUSZ>");

			return result.ToString();
		}
	}
}
