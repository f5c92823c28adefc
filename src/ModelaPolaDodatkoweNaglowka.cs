/*
 * Renders a POLA_DODATKOWE XML block holding two named extra fields, each written by
 * ModelPoleDodatkoweNaglowka under the wrapper tag POLE1 or POLE2.
 */
namespace Export2WAPRO
{
    public class ModelaPolaDodatkoweNaglowka 
    {
        public ModelPoleDodatkoweNaglowka Pole1 { get; set; }
        public ModelPoleDodatkoweNaglowka Pole2 { get; set; }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("<POLA_DODATKOWE>");
            // Pole1 and Pole2 must both be set: ToString(string) is an ordinary instance method,
            // so a null property throws NullReferenceException here.
            sb.AppendLine(Pole1.ToString("POLE1"));
            sb.AppendLine(Pole2.ToString("POLE2"));
            sb.AppendLine("</POLA_DODATKOWE>");

            return sb.ToString();
        }
    }

    public class ModelPoleDodatkoweNaglowka
    {
        public string Nazwa { get; set; }
        public string Wartosc { get; set; }

        /// <summary>
        /// Overload, not override; name goes as-is into the opening and closing tags, e.g. "POLE1"
        /// yields &lt;POLE1&gt;...&lt;/POLE1&gt;.
        /// </summary>
        public string ToString(string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine($"<{name}>");
            sb.AppendLine(Nazwa.XmlTagFormat("NAZWA_POLA"));
            sb.AppendLine(Wartosc.XmlTagFormat("WARTOSC_POLA"));
            sb.AppendLine($"</{name}>");

            return sb.ToString();
        }
    }
}
