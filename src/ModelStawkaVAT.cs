/*
 * Models one VAT-rate entry with amounts, rates and dates kept as strings, and renders it as a
 * STAWKA XML block. ToString writes the twelve scalar fields through XmlTagFormat and then nests
 * the XML of a ModelTransakcjaTransgraniczna, so each rate's output contains a
 * TRANSAKCJA_TRANSGRANICZNA sub-block.
 */
namespace Export2WAPRO
{
    public class ModelStawkaVAT
    {
        public string KodVAT { get; set; }
        public string Netto { get; set; }
        public string VAT { get; set; }
        public string NettoWaluta { get; set; }
        public string VATWaluta { get; set; }
        public string KwNabycia { get; set; }
        public string Marza { get; set; }
        public string KursVAT { get; set; }
        public string DataVAT { get; set; }
        public string DataKursu { get; set; }
        public string Odwrotny { get; set; }
        public string OdwrotnyTowarUsluga { get; set; }
        public ModelTransakcjaTransgraniczna TransakcjaTransgraniczna { get; set; }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("<STAWKA>");
            sb.AppendLine(KodVAT.XmlTagFormat("KOD_VAT"));
            sb.AppendLine(Netto.XmlTagFormat("NETTO"));
            sb.AppendLine(VAT.XmlTagFormat("VAT"));
            sb.AppendLine(NettoWaluta.XmlTagFormat("NETTO_WALUTA"));
            sb.AppendLine(VATWaluta.XmlTagFormat("VAT_WALUTA"));
            sb.AppendLine(KwNabycia.XmlTagFormat("KW_NABYCIA"));
            sb.AppendLine(Marza.XmlTagFormat("MARZA"));
            sb.AppendLine(KursVAT.XmlTagFormat("KURS_VAT"));
            sb.AppendLine(DataVAT.XmlTagFormat("DATA_VAT"));
            sb.AppendLine(DataKursu.XmlTagFormat("DATA_KURSU"));
            sb.AppendLine(Odwrotny.XmlTagFormat("ODWROTNY"));
            sb.AppendLine(OdwrotnyTowarUsluga.XmlTagFormat("ODWROTNY_TOWAR_USLUGA"));
            // When TransakcjaTransgraniczna is null, a new instance with null Typ and KodKraju is
            // rendered instead, so the nested element is present either way; the nested text
            // already ends in a line break, so AppendLine leaves an empty line before </STAWKA>.
            sb.AppendLine(TransakcjaTransgraniczna?.ToString() ?? new ModelTransakcjaTransgraniczna().ToString());
            sb.AppendLine("</STAWKA>");

            return sb.ToString();
        }
    }
}
