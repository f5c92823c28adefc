/*
 * Carries a contractor record as plain string properties and serializes it in ToString into a
 * KONTRAHENT XML block with nineteen child elements. All values, including flags such as Odbiorca,
 * Dostawca or VatCzynny, stay strings, so no parsing or validation happens here, and whatever text
 * a caller sets is passed straight to XmlTagFormat.
 */
namespace Export2WAPRO
{
    public class ModelKontrahent
    {
        public string Id { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string NazwaPelna { get; set; }
        public string Adres { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
        public string UlicaLokal { get; set; }
        public string NIP { get; set; }
        public string SymbolKraju { get; set; }
        public string NazwaKlasyfikacji { get; set; }
        public string NazwaGrupy { get; set; }
        public string Odbiorca { get; set; }
        public string Dostawca { get; set; }
        public string IdKlasyfikacji { get; set; }
        public string IdGrupy { get; set; }
        public string CzyKontrahentUE { get; set; }
        public string RodzajEwidencji { get; set; }
        public string VatCzynny { get; set; }

        /// <summary>
        /// Builds the block line by line: an opening tag, one XmlTagFormat result per property,
        /// then the closing tag, each followed by a line break from AppendLine.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("<KONTRAHENT>");
            sb.AppendLine(Id.XmlTagFormat("ID_KONTRAHENTA"));
            sb.AppendLine(Kod.XmlTagFormat("KOD_KONTRAHENTA"));
            sb.AppendLine(Nazwa.XmlTagFormat("NAZWA"));
            sb.AppendLine(NazwaPelna.XmlTagFormat("NAZWA_PELNA"));
            sb.AppendLine(Adres.XmlTagFormat("ADRES"));
            sb.AppendLine(KodPocztowy.XmlTagFormat("KOD_POCZTOWY"));
            sb.AppendLine(Miejscowosc.XmlTagFormat("MIEJSCOWOSC"));
            sb.AppendLine(UlicaLokal.XmlTagFormat("ULICA_LOKAL"));
            sb.AppendLine(NIP.XmlTagFormat("NIP"));
            // Tag names do not always mirror property names: SymbolKraju is written as
            // SYMBOL_KRAJU_KONTRAHENTA, so renaming a property leaves the output unchanged, while
            // editing a tag string changes it.
            sb.AppendLine(SymbolKraju.XmlTagFormat("SYMBOL_KRAJU_KONTRAHENTA"));
            sb.AppendLine(NazwaKlasyfikacji.XmlTagFormat("NAZWA_KLASYFIKACJI"));
            sb.AppendLine(NazwaGrupy.XmlTagFormat("NAZWA_GRUPY"));
            sb.AppendLine(Odbiorca.XmlTagFormat("ODBIORCA"));
            sb.AppendLine(Dostawca.XmlTagFormat("DOSTAWCA"));
            sb.AppendLine(IdKlasyfikacji.XmlTagFormat("ID_KLASYFIKACJI"));
            sb.AppendLine(IdGrupy.XmlTagFormat("ID_GRUPY"));
            sb.AppendLine(CzyKontrahentUE.XmlTagFormat("CZY_KONTRAHENT_UE"));
            sb.AppendLine(RodzajEwidencji.XmlTagFormat("RODZAJ_EWIDENCJI"));
            sb.AppendLine(VatCzynny.XmlTagFormat("VAT_CZYNNY"));
            sb.AppendLine("</KONTRAHENT>");

            return sb.ToString();
        }
    }
}
