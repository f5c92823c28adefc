/*
 * Holds an employee's identifiers and personal data as strings and renders them in ToString as a
 * PRACOWNIK XML block, one XmlTagFormat element per property in a fixed order.
 */
namespace Export2WAPRO
{
    public class ModelPracownik
    {
        public string Id { get; set; }
        public string Kod { get; set; }
        public string Nazwisko { get; set; }
        public string Imie { get; set; }
        public string Data { get; set; }
        public string Plec { get; set; }
        public string NrEwidencyjny { get; set; }
        public string PESEL { get; set; }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("<PRACOWNIK>");
            sb.AppendLine(Id.XmlTagFormat("ID_PRACOWNIKA"));
            sb.AppendLine(Kod.XmlTagFormat("KOD_PRACOWNIKA"));
            sb.AppendLine(Nazwisko.XmlTagFormat("NAZWISKO_PRACOWNIKA"));
            sb.AppendLine(Imie.XmlTagFormat("IMIE_PRACOWNIKA"));
            // Data is emitted as DATA_URODZENIA, and the string is passed through as set, so its
            // date format is whatever the caller supplied.
            sb.AppendLine(Data.XmlTagFormat("DATA_URODZENIA"));
            sb.AppendLine(Plec.XmlTagFormat("PLEC"));
            sb.AppendLine(NrEwidencyjny.XmlTagFormat("NR_EWIDENCYJNY"));
            sb.AppendLine(PESEL.XmlTagFormat("PESEL"));
            sb.AppendLine("</PRACOWNIK>");

            return sb.ToString();
        }
    }
}
