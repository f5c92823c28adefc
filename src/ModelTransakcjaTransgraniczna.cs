/*
 * Holds a cross-border transaction's type and country code and renders them as a
 * TRANSAKCJA_TRANSGRANICZNA XML block, which ModelStawkaVAT nests inside its own output.
 */
namespace Export2WAPRO
{
    public class ModelTransakcjaTransgraniczna
    {
        public string Typ { get; set; }
        public string KodKraju { get; set; }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("<TRANSAKCJA_TRANSGRANICZNA>");
            sb.AppendLine(Typ.XmlTagFormat("TYP"));
            // KodKraju is written under the KOD_KRAJU_STOP tag.
            sb.AppendLine(KodKraju.XmlTagFormat("KOD_KRAJU_STOP"));
            sb.AppendLine("</TRANSAKCJA_TRANSGRANICZNA>");

            return sb.ToString();
        }
    }
}
