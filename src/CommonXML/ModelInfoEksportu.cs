using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Informacje nagłówkowe pliku XML eksportu
	/// </summary>
	public class ModelInfoEksportu
	{
		//Wersja pliku XML
		public string WersjaMagika { get; set; }

		//Nazwa programu
		public string NazwaProgramu { get; set; }

		//Numer wersji programu
		public string WersjaProgramu { get; set; }

		//Data eksportu
		public string DataEksportu { get; set; }

		// Godzina eksportu
		public string GodzinaEksportu { get; set; }

		//Liczba dokumentów w pliku
		public string LiczbaDokumentow { get; set; }
		/// <summary>
		/// Every value is written as the string it holds. Nothing here formats the date or time or
		/// counts documents, so LiczbaDokumentow is whatever the caller set.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<INFO_EKSPORTU>");
			result.AppendLine(WersjaMagika.XmlTagFormat("WERSJA_MAGIKA"));
			result.AppendLine(NazwaProgramu.XmlTagFormat("NAZWA_PROGRAMU"));
			result.AppendLine(WersjaProgramu.XmlTagFormat("WERSJA_PROGRAMU"));
			result.AppendLine(DataEksportu.XmlTagFormat("DATA_EKSPORTU"));
			result.AppendLine(GodzinaEksportu.XmlTagFormat("GODZINA_EKSPORTU"));
			result.AppendLine(LiczbaDokumentow.XmlTagFormat("LICZBA_DOKUMENTOW"));
			result.AppendLine("</INFO_EKSPORTU>");

			return result.ToString();
		}
	}
}
