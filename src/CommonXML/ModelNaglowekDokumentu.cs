using System.Text;
using System.Linq;

namespace Export2WAPRO
{
	/// <summary>
	/// Struktura model-nagłówka dokumentu
	/// </summary>
	public class ModelNaglowekDokumentu
	{
		/// <summary>
		/// Rodzaj dokumentu
		/// </summary>
		public string Rodzaj { get; set; }

		/// <summary>
		/// Numer dokumentu
		/// </summary>
		public string Numer { get; set; }

		/// <summary>
		/// Numer oryginału
		/// </summary>
		public string NumerOryginalu { get; set; }

		/// <summary>
		/// Id oryginału
		/// </summary>
		public string IdOryginalu { get; set; }

		/// <summary>
		/// Czy dokument jest zbiorczy
		/// </summary>
		public string DokumentZbiorczy { get; set; }

		/// <summary>
		/// Id kontrahenta do którego jest przypisany dokument
		/// </summary>
		public string IdKontrahenta { get; set; }

		/// <summary>
		/// Id platnika do którego jest przypisany dokument
		/// </summary>
		public string IdPlatnika { get; set; }

		/// <summary>
		/// Id operatora tworzącego dokument
		/// </summary>
		public string IdOperatora { get; set; }

		/// <summary>
		/// Zakup/sprzedaż
		/// </summary>
		public string ZakupSprzedaz { get; set; }

		/// <summary>
		/// Id magazynu dokumentu
		/// </summary>
		public string IdMagazynu { get; set; }

		/// <summary>
		/// Symbol magazynu dokumentu
		/// </summary>
		public string SymbolMagazynu { get; set; }

		/// <summary>
		/// Id tworzonego rozrachunku
		/// </summary>
		public string IdRozrachunku { get; set; }

		/// <summary>
		/// Obliczanie wg cen
		/// </summary>
		public string ObliczanieWgCen { get; set; }

		/// <summary>
		/// Typ dokumentu
		/// </summary>
		public string Typ { get; set; }

		/// <summary>
		/// Opis dokumentu
		/// </summary>
		public string Opis { get; set; }

		/// <summary>
		/// Symbol waluty dokumentu
		/// </summary>
		public string SymbolWaluty { get; set; }

		/// <summary>
		/// Numer podstawy
		/// </summary>
		public string NumerPodstawy { get; set; }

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
		/// Typ płatnika
		/// </summary>
		public string TypPlatnika { get; set; }

		/// <summary>
		/// Czy dokument jest korektą 
		/// </summary>
		public string CzyKorekta { get; set; }

		/// <summary>
		/// Wyróżnik
		/// </summary>
		public string Wyroznik { get; set; }

		/// <summary>
		/// Czy dokument magazynowy jest dołączony do faktury zaliczkowej
		/// </summary>
		public string CzyDokumentMagazynowyDoFZal { get; set; }

		/// <summary>
		/// Czy dokument jest zafakturowany
		/// </summary>
		public string CzyDokumentZafakturowany { get; set; }

		/// <summary>
		/// Kod operacji finansowej
		/// </summary>
		public string KodOperacjiFinansowej { get; set; }

		/// <summary>
		/// Nazwa operacji finansowej
		/// </summary>
		public string NazwaOperacjiFinansowej { get; set; }

		/// <summary>
		/// Numer wyciągu
		/// </summary>
		public string NrWyciagu { get; set; }

		/// <summary>
		/// Pozycja walutowa bazowa
		/// </summary>
		public string PozWalBazowe { get; set; }

		/// <summary>
		/// Czy faktura jest zaliczkową
		/// </summary>
		public string CzyFakturaZaliczkowa { get; set; }

		/// <summary>
		/// Czy faktura jest końcowa
		/// </summary>
		public string CzyFakturaKoncowa { get; set; }

		/// <summary>
		/// Czy dokument jest korektą zaliczki
		/// </summary>
		public string CzyKorektaFakturyZaliczkowej { get; set; }

		/// <summary>
		/// Czy dokument jest korektą faktury końcowej
		/// </summary>
		public string CzyKorektaFakturyKoncowej { get; set; }

		/// <summary>
		/// Czy faktura zaliczkowa jest w 100% bez dostawy
		/// </summary>
		public string CzyFZal100ProcentBezWz { get; set; }

		/// <summary>
		/// Czy faktura zaliczkowa jest w 100% z dostawą
		/// </summary>
		public string CzyFZal100ProcentZWz { get; set; }

		/// <summary>
		/// Czy jest potwierdzony UE
		/// </summary>
		public string PotwierdzonyUE { get; set; }

		/// <summary>
		/// Czy dokument jest fiskalny
		/// </summary>
		public string CzyFiskalny { get; set; }

		/// <summary>
		/// Numer dokumentu magazynowego
		/// </summary>
		public string NumerDokM { get; set; }

		/// <summary>
		/// Forma płatności
		/// </summary>
		public string FormaPlatnosci { get; set; }

		/// <summary>
		/// ID formy płatności
		/// </summary>
		public string IdFormyPlatnosci { get; set; }

		/// <summary>
		/// Czy pozycja kosztowa jest bazowa
		/// </summary>
		public string CzyPozKosztoweBazowe { get; set; }

		/// <summary>
		/// Trójstronny UE
		/// </summary>
		public string TrojstronnyUE { get; set; }

		/// <summary>
		/// Czy dokument jest wewnętrzny
		/// </summary>
		public string Wewnetrzny { get; set; }

		/// <summary>
		/// Zaliczka odroczona
		/// </summary>
		public string ZaliczkaOdroczona { get; set; }

		/// <summary>
		/// ID magazynu docelowego
		/// </summary>
		public string IdMagazynuDocelowego { get; set; }

		/// <summary>
		/// Symbol magazynu docelowego
		/// </summary>
		public string SymbolMagazynuDocelowego { get; set; }

		/// <summary>
		/// Znacznik MP
		/// </summary>
		public string MP { get; set; }

		/// <summary>
		/// Metoda kasowa
		/// </summary>
		public string MetodaKasowa { get; set; }

		/// <summary>
		/// Odwrotny
		/// </summary>
		public string Odwrotny { get; set; }

		/// <summary>
		/// Rodzaj transakcji handlowej
		/// </summary>
		public string RodzajTransakcjiHandlowej { get; set; }

		/// <summary>
		/// Element struktury daty
		/// </summary>
		public ModelDaty Daty { get; set; }

		/// <summary>
		/// Element struktury wartości nagłówka
		/// </summary>
		public ModelWartosciNaglowka WartosciNaglowka { get; set; }

		/// <summary>
		/// element struktury Pola Dodatkowe Nagłowka
		/// </summary>
		public ModelaPolaDodatkoweNaglowka PolaDodatkoweNaglowka { get; set; }
		/// <summary>
		/// Writes the header as fixed-order scalar tags, followed by the DATY, WARTOSCI_NAGLOWKA
		/// and extra-field blocks. Tag names are literals and often differ from the property names:
		/// Typ goes to TYP_DOKUMENTU, NumerDokM to NR_DOKM and CzyKorektaFakturyKoncowej to
		/// CZY_KOREKTA_FZAL_KONCOWEJ. Match output to properties by these strings, not by the
		/// property names.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("<NAGLOWEK_DOKUMENTU>");
			// Each string property is passed to XmlTagFormat as an extension call, so a null value
			// does not throw on this line. How a null or empty value is rendered is decided inside
			// XmlTagFormat. The Czy flags are strings too and go out exactly as set, with no
			// conversion from bool.
			result.AppendLine(Rodzaj.XmlTagFormat("RODZAJ_DOKUMENTU"));
			result.AppendLine(Numer.XmlTagFormat("NUMER"));
			result.AppendLine(NumerOryginalu.XmlTagFormat("NR_DOK_ORYG"));
			result.AppendLine(IdOryginalu.XmlTagFormat("ID_DOKUMENTU_ORYG"));
			result.AppendLine(DokumentZbiorczy.XmlTagFormat("DOK_ZBIOR"));
			result.AppendLine(IdKontrahenta.XmlTagFormat("ID_KONTRAHENTA"));
			result.AppendLine(IdPlatnika.XmlTagFormat("ID_PLATNIKA"));
			result.AppendLine(IdOperatora.XmlTagFormat("ID_OPERATORA"));
			result.AppendLine(ZakupSprzedaz.XmlTagFormat("ZAKUP_SPRZEDAZ"));
			result.AppendLine(IdMagazynu.XmlTagFormat("ID_MAGAZYNU"));
			result.AppendLine(SymbolMagazynu.XmlTagFormat("SYMBOL_MAGAZYNU"));
			result.AppendLine(IdRozrachunku.XmlTagFormat("ID_ROZRACHUNKU"));
			result.AppendLine(ObliczanieWgCen.XmlTagFormat("OBLICZANIE_WG_CEN"));
			result.AppendLine(Typ.XmlTagFormat("TYP_DOKUMENTU"));
			result.AppendLine(Opis.XmlTagFormat("OPIS"));
			// SYM_WAL and POZ_WAL_BAZOWE also appear in POZYCJA_DOKUMENTU under the same tag
			// names.
			result.AppendLine(SymbolWaluty.XmlTagFormat("SYM_WAL"));
			result.AppendLine(NumerPodstawy.XmlTagFormat("NR_PODSTAWY"));
			result.AppendLine(IdKasy.XmlTagFormat("ID_KASY"));
			result.AppendLine(SymbolKasy.XmlTagFormat("SYMBOL_KASY"));
			result.AppendLine(IdRachunku.XmlTagFormat("ID_RACHUNKU"));
			result.AppendLine(NumerRachunku.XmlTagFormat("NUMER_RACHUNKU"));
			result.AppendLine(TypPlatnika.XmlTagFormat("TYP_PLATNIKA"));
			result.AppendLine(CzyKorekta.XmlTagFormat("CZY_DOKUMENT_KOREKTY"));
			result.AppendLine(Wyroznik.XmlTagFormat("WYROZNIK"));
			result.AppendLine(CzyDokumentMagazynowyDoFZal.XmlTagFormat("CZY_DOK_MAG_DO_FZAL"));
			result.AppendLine(CzyDokumentZafakturowany.XmlTagFormat("CZY_DOK_ZAFAKTUROWANY"));
			result.AppendLine(KodOperacjiFinansowej.XmlTagFormat("KOD_OPERACJI_FIN"));
			result.AppendLine(NazwaOperacjiFinansowej.XmlTagFormat("NAZWA_OPERACJI_FIN"));
			result.AppendLine(NrWyciagu.XmlTagFormat("NR_WYCIAGU"));
			result.AppendLine(PozWalBazowe.XmlTagFormat("POZ_WAL_BAZOWE"));
			result.AppendLine(CzyFakturaZaliczkowa.XmlTagFormat("CZY_FAKTURA_ZALICZKOWA"));
			result.AppendLine(CzyFakturaKoncowa.XmlTagFormat("CZY_FAKTURA_KONCOWA"));
			// Both correction flags use the FZAL stem in their tags, even though the second
			// property is about the final invoice. Keep each literal as written if the output
			// format is to stay the same.
			result.AppendLine(CzyKorektaFakturyZaliczkowej.XmlTagFormat("CZY_KOREKTA_FZAL"));
			result.AppendLine(CzyKorektaFakturyKoncowej.XmlTagFormat("CZY_KOREKTA_FZAL_KONCOWEJ"));
			result.AppendLine(CzyFZal100ProcentBezWz.XmlTagFormat("CZY_FZAL_100_PROCENT_BEZ_WZ"));
			result.AppendLine(CzyFZal100ProcentZWz.XmlTagFormat("CZY_FZAL_100_PROCENT_Z_WZ"));
			result.AppendLine(PotwierdzonyUE.XmlTagFormat("POTWIERDZONY_UE"));
			result.AppendLine(CzyFiskalny.XmlTagFormat("CZY_FISKALNY"));
			result.AppendLine(NumerDokM.XmlTagFormat("NR_DOKM"));
			result.AppendLine(FormaPlatnosci.XmlTagFormat("FORMA_PLATNOSCI"));
			result.AppendLine(IdFormyPlatnosci.XmlTagFormat("ID_FORMY_PLAT"));
			result.AppendLine(CzyPozKosztoweBazowe.XmlTagFormat("CZY_POZ_KOSZTOWE_BAZOWE"));
			result.AppendLine(TrojstronnyUE.XmlTagFormat("TROJSTRONNY_UE"));
			result.AppendLine(Wewnetrzny.XmlTagFormat("WEWNETRZNY"));
			result.AppendLine(ZaliczkaOdroczona.XmlTagFormat("ZALICZKA_ODROCZONA"));
			result.AppendLine(IdMagazynuDocelowego.XmlTagFormat("ID_MAGAZYNU_DOCELOWEGO"));
			result.AppendLine(SymbolMagazynuDocelowego.XmlTagFormat("SYMBOL_MAGAZYNU_DOCELOWEGO"));
			result.AppendLine(MP.XmlTagFormat("MP"));
			result.AppendLine(MetodaKasowa.XmlTagFormat("METODA_KASOWA"));
			result.AppendLine(Odwrotny.XmlTagFormat("ODWROTNY"));
			result.AppendLine(RodzajTransakcjiHandlowej.XmlTagFormat("RODZAJ_TRANSAKCJI_HANDLOWEJ"));
			// Each null nested part is replaced by a fresh instance, so all three blocks are
			// always present after the scalar tags. Their output is appended with no extra line
			// break, since the DATY and WARTOSCI_NAGLOWKA blocks already end with one.
			// ModelaPolaDodatkoweNaglowka needs an accessible parameterless constructor for this
			// line to compile.
			result.Append((Daty ?? new ModelDaty()).ToString());
			result.Append((WartosciNaglowka ?? new ModelWartosciNaglowka()).ToString());
			result.Append((PolaDodatkoweNaglowka ?? new ModelaPolaDodatkoweNaglowka()).ToString());
			result.AppendLine("</NAGLOWEK_DOKUMENTU>");

			return result.ToString();
		}
	}
}
