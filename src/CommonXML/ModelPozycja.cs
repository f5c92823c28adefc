using System.Text;

namespace Export2WAPRO
{
	/// <summary>
	/// Pojedyncza pozycja dokumentu
	/// </summary>
	public class ModelPozycja
	{
		/// <summary>
		/// Id artykułu
		/// </summary>
		public string IdArtykulu { get; set; }

		/// <summary>
		/// Rodzaj pozycji dokumentu
		/// </summary>
		public string Rodzaj { get; set; }

		/// <summary>
		/// Symbol magazynu pozycji dokumentu
		/// </summary>
		public string SymbolMagazynu { get; set; }

		/// <summary>
		/// Id magazynu pozycji dokumentu
		/// </summary>
		public string IdMagazynu { get; set; }

		/// <summary>
		/// Id rozliczenia pozycji dokumentu
		/// </summary>
		public string IdRozrachunku { get; set; }

		/// <summary>
		/// Strona pozycji
		/// </summary>
		public string Strona { get; set; }

		/// <summary>
		/// Strona rozrachunku powiązanego
		/// </summary>
		public string StronaRozrachunkuPowiazanego { get; set; }

		/// <summary>
		/// Czy pozycja jest zaliczką
		/// </summary>
		public string PozycjaZaliczka { get; set; }

		/// <summary>
		/// Kod stawki VAT
		/// </summary>
		public string KodVAT { get; set; }

		/// <summary>
		/// Opis pozycji
		/// </summary>
		public string Opis { get; set; }

		/// <summary>
		/// Rodzaj korekty
		/// </summary>
		public string RodzajKorekty { get; set; }

		/// <summary>
		/// Kod operacji finansowej
		/// </summary>
		public string KodOperacji { get; set; }

		/// <summary>
		/// Nazwa operacji finansowej
		/// </summary>
		public string NazwaOperacjiFinansowej { get; set; }

		/// <summary>
		/// Typ płatnika
		/// </summary>
		public string TypPlatnika { get; set; }

		/// <summary>
		/// Id platnika pozycji dokumentu
		/// </summary>
		public string IdPlatnika { get; set; }

		/// <summary>
		/// Typ dokumentu finansowego
		/// </summary>
		public string TypDokumentuFinansowego { get; set; }

		/// <summary>
		/// Symbol waluty pozycji dokumentu
		/// </summary>
		public string SymbolWaluty { get; set; }

		/// <summary>
		/// Czy pozycja walutowa jest bazowa
		/// </summary>
		public string PozycjaWalutowaBazowe { get; set; }

		/// <summary>
		/// Id dokumentu finansowego
		/// </summary>
		public string IdDokumentuFinansowego { get; set; }

		/// <summary>
		/// Data dokumentu finansowego
		/// </summary>
		public string DataDokumentuFinansowego { get; set; }

		/// <summary>
		/// Typ pozycji finansowej
		/// </summary>
		public string TypPozycjiFinansowej { get; set; }

		/// <summary>
		/// Id kasy
		/// </summary>
		public string IdKasy { get; set; }

		/// <summary>
		/// Symbol kasy
		/// </summary>
		public string SymbolKasy { get; set; }

		/// <summary>
		/// Id rachunku
		/// </summary>
		public string IdRachunku { get; set; }

		/// <summary>
		/// Numer rachunku
		/// </summary>
		public string NumerRachunku { get; set; }

		/// <summary>
		/// Numer dokumentu finansowego
		/// </summary>
		public string NumerDokumentuFinansowego { get; set; }

		/// <summary>
		/// Id urzędu
		/// </summary>
		public string IdUrzedu { get; set; }

		/// <summary>
		/// Akcyza
		/// </summary>
		public string Akcyza { get; set; }

		/// <summary>
		/// Kwota akcyzy
		/// </summary>
		public string KwotaAkcyzy { get; set; }

		/// <summary>
		/// Kod CN
		/// </summary>
		public string KodCN { get; set; }

		/// <summary>
		/// Numer dokumentu akcyzy
		/// </summary>
		public string NumerDokumentuAkcyzy { get; set; }

		/// <summary>
		/// Data naliczania VAT
		/// </summary>
		public string DataVAT { get; set; }

		/// <summary>
		/// Data przeliczenia kursu VAT
		/// </summary>
		public string DataKursuVAT { get; set; }

		/// <summary>
		/// Odwrotny VAT
		/// </summary>
		public string Odwrotny { get; set; }

		/// <summary>
		/// Element struktury Wartosci Pozycji
		/// </summary>
		public ModelWartosciPozycji WartosciPozycji { get; set; }

		/// <summary>
		/// Element struktury Transakcji transgranicznej
		/// </summary>
		public ModelTransakcjaTransgraniczna TransakcjaTransgraniczna { get; set; }

		/// <summary>
		/// Writes fixed-order scalar tags, then the value and cross-border blocks. Several tags are
		/// shortened or renamed forms of the properties: Rodzaj to RODZAJ_POZYCJI, Opis to
		/// OPIS_POZYCJI, KodOperacji to KOD_OPERACJI and NumerDokumentuFinansowego to NR_DOKF. The
		/// literals, not the properties, fix the output.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<POZYCJA_DOKUMENTU>");
			// Values are strings written as set. Dates such as DataVAT and DataKursuVAT and
			// amounts such as KwotaAkcyzy are not formatted or validated here.
			result.AppendLine(IdArtykulu.XmlTagFormat("ID_ARTYKULU"));
			result.AppendLine(Rodzaj.XmlTagFormat("RODZAJ_POZYCJI"));
			result.AppendLine(SymbolMagazynu.XmlTagFormat("SYMBOL_MAGAZYNU"));
			result.AppendLine(IdMagazynu.XmlTagFormat("ID_MAGAZYNU"));
			result.AppendLine(IdRozrachunku.XmlTagFormat("ID_ROZRACHUNKU"));
			result.AppendLine(Strona.XmlTagFormat("STRONA"));
			result.AppendLine(StronaRozrachunkuPowiazanego.XmlTagFormat("STRONA_ROZRACHUNKU_POWIAZANEGO"));
			result.AppendLine(PozycjaZaliczka.XmlTagFormat("POZYCJA_ZALICZKA"));
			result.AppendLine(KodVAT.XmlTagFormat("KOD_VAT"));
			result.AppendLine(Opis.XmlTagFormat("OPIS_POZYCJI"));
			result.AppendLine(RodzajKorekty.XmlTagFormat("RODZAJ_KOREKTY"));
			result.AppendLine(KodOperacji.XmlTagFormat("KOD_OPERACJI"));
			result.AppendLine(NazwaOperacjiFinansowej.XmlTagFormat("NAZWA_OPERACJI_FIN"));
			result.AppendLine(TypPlatnika.XmlTagFormat("TYP_PLATNIKA"));
			result.AppendLine(IdPlatnika.XmlTagFormat("ID_PLATNIKA"));
			result.AppendLine(TypDokumentuFinansowego.XmlTagFormat("TYP_DOK_FIN"));
			// SYM_WAL and POZ_WAL_BAZOWE use the same tag names as in NAGLOWEK_DOKUMENTU.
			result.AppendLine(SymbolWaluty.XmlTagFormat("SYM_WAL"));
			result.AppendLine(PozycjaWalutowaBazowe.XmlTagFormat("POZ_WAL_BAZOWE"));
			result.AppendLine(IdDokumentuFinansowego.XmlTagFormat("ID_DOK_FIN"));
			result.AppendLine(DataDokumentuFinansowego.XmlTagFormat("DATA_DOK_FIN"));
			result.AppendLine(TypPozycjiFinansowej.XmlTagFormat("TYP_POZ_FIN"));
			result.AppendLine(IdKasy.XmlTagFormat("ID_KASY"));
			result.AppendLine(SymbolKasy.XmlTagFormat("SYMBOL_KASY"));
			result.AppendLine(IdRachunku.XmlTagFormat("ID_RACHUNKU"));
			result.AppendLine(NumerRachunku.XmlTagFormat("NUMER_RACHUNKU"));
			result.AppendLine(NumerDokumentuFinansowego.XmlTagFormat("NR_DOKF"));
			result.AppendLine(IdUrzedu.XmlTagFormat("ID_URZEDU"));
			result.AppendLine(Akcyza.XmlTagFormat("AKCYZA"));
			result.AppendLine(KwotaAkcyzy.XmlTagFormat("KWOTA_AKCYZY"));
			result.AppendLine(KodCN.XmlTagFormat("KOD_CN"));
			result.AppendLine(NumerDokumentuAkcyzy.XmlTagFormat("NR_DOK_AKCYZY"));
			result.AppendLine(DataVAT.XmlTagFormat("DATA_VAT"));
			result.AppendLine(DataKursuVAT.XmlTagFormat("DATA_KURSU_VAT"));
			result.AppendLine(Odwrotny.XmlTagFormat("ODWROTNY"));
			// A null WartosciPozycji or TransakcjaTransgraniczna becomes a new empty instance, so
			// both blocks are always written. Unlike the header, this uses AppendLine, which adds
			// a line break after whatever the nested ToString returns.
			result.AppendLine((WartosciPozycji ?? new ModelWartosciPozycji()).ToString());
			result.AppendLine((TransakcjaTransgraniczna ?? new ModelTransakcjaTransgraniczna()).ToString());
			result.AppendLine("</POZYCJA_DOKUMENTU>");

			return result.ToString();
		}
	}
}
