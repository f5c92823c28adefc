/*
 * Holds one article's fields as strings and renders them as an ARTYKUL XML fragment, one child
 * element per property, through ToString.
 */
namespace Export2WAPRO
{
    public class ModelArtykul
    {
        public string Id { get; set; }
        public string Rodzaj { get; set; }
        public string Nazwa { get; set; }
        public string KodKreskowy { get; set; }
        public string IndeksKatalogowy { get; set; }
        public string IndeksHandlowy { get; set; }
        public string IdKategorii { get; set; }
        public string NazwaKategorii { get; set; }
        public string IdMagazynu { get; set; }
        public string SymbolMagazynu { get; set; }

        /// <summary>
        /// Overrides ToString so the model's text form is the XML block itself: each line is
        /// XmlTagFormat applied to a property with a fixed tag name, and AppendLine ends every
        /// element with a line break.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("<ARTYKUL>");
            // Elements come out in the order of these calls, from ID_ARTYKULU to SYMBOL_MAGAZYNU,
            // so moving a line moves its element in the output.
            sb.AppendLine(Id.XmlTagFormat("ID_ARTYKULU"));
            sb.AppendLine(Rodzaj.XmlTagFormat("RODZAJ_ARTYKULU"));
            sb.AppendLine(Nazwa.XmlTagFormat("NAZWA_ARTYKULU"));
            sb.AppendLine(KodKreskowy.XmlTagFormat("KOD_KRESKOWY"));
            sb.AppendLine(IndeksKatalogowy.XmlTagFormat("INDEKS_KATALOGOWY"));
            sb.AppendLine(IndeksHandlowy.XmlTagFormat("INDEKS_HANDLOWY"));
            sb.AppendLine(IdKategorii.XmlTagFormat("ID_KATEGORII"));
            sb.AppendLine(NazwaKategorii.XmlTagFormat("NAZWA_KATEGORII"));
            sb.AppendLine(IdMagazynu.XmlTagFormat("ID_MAGAZYNU"));
            sb.AppendLine(SymbolMagazynu.XmlTagFormat("SYMBOL_MAGAZYNU"));
            sb.AppendLine("</ARTYKUL>");

            return sb.ToString();
        }
    }
}
