/*
 * Holds twelve value fields of an item as strings and renders them in ToString as a
 * WARTOSCI_POZYCJI XML block, one XmlTagFormat element per property. Nothing is computed here:
 * net, gross, currency and margin values are not derived from one another, so any consistency
 * among them rests with whoever sets them.
 */
namespace Export2WAPRO
{
    public class ModelWartosciPozycji
    {
        public string WartoscZakupuNetto { get; set; }
        public string WartoscZakupuBrutto { get; set; }
        public string WartoscNetto { get; set; }
        public string WartoscBrutto { get; set; }
        public string WartoscNettoWaluta { get; set; }
        public string WartoscBruttoWaluta { get; set; }
        public string WartoscZakupuNettoWaluta { get; set; }
        public string WartoscZakupuBruttoWaluta { get; set; }
        public string WartoscNettoBezKosztow { get; set; }
        public string WartoscBruttoBezKosztow { get; set; }
        public string WartoscZakupuMarza { get; set; }
        public string KursVAT { get; set; }

        /// <summary>
        /// Each tag name is the property name in upper snake case, e.g. WartoscZakupuNetto becomes
        /// WARTOSC_ZAKUPU_NETTO, and elements appear in call order, which matches declaration
        /// order.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("<WARTOSCI_POZYCJI>");
            sb.AppendLine(WartoscZakupuNetto.XmlTagFormat("WARTOSC_ZAKUPU_NETTO"));
            sb.AppendLine(WartoscZakupuBrutto.XmlTagFormat("WARTOSC_ZAKUPU_BRUTTO"));
            sb.AppendLine(WartoscNetto.XmlTagFormat("WARTOSC_NETTO"));
            sb.AppendLine(WartoscBrutto.XmlTagFormat("WARTOSC_BRUTTO"));
            sb.AppendLine(WartoscNettoWaluta.XmlTagFormat("WARTOSC_NETTO_WALUTA"));
            sb.AppendLine(WartoscBruttoWaluta.XmlTagFormat("WARTOSC_BRUTTO_WALUTA"));
            sb.AppendLine(WartoscZakupuNettoWaluta.XmlTagFormat("WARTOSC_ZAKUPU_NETTO_WALUTA"));
            sb.AppendLine(WartoscZakupuBruttoWaluta.XmlTagFormat("WARTOSC_ZAKUPU_BRUTTO_WALUTA"));
            sb.AppendLine(WartoscNettoBezKosztow.XmlTagFormat("WARTOSC_NETTO_BEZ_KOSZTOW"));
            sb.AppendLine(WartoscBruttoBezKosztow.XmlTagFormat("WARTOSC_BRUTTO_BEZ_KOSZTOW"));
            sb.AppendLine(WartoscZakupuMarza.XmlTagFormat("WARTOSC_ZAKUPU_MARZA"));
            // KursVAT also exists on ModelStawkaVAT, and each class writes its own KURS_VAT
            // element inside its own block.
            sb.AppendLine(KursVAT.XmlTagFormat("KURS_VAT"));
            sb.AppendLine("</WARTOSCI_POZYCJI>");

            return sb.ToString();
        }
    }
}
