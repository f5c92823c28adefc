using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Export2WAPRO
{
	public partial class frmPodsumowanie : Form
	{
		/// <summary>
		/// Podsumowanie: linie informacyjne, a pod nimi linie szczegółów; niepusty rtfFile - zapis treści do pliku RTF
		/// </summary>
		public frmPodsumowanie(List<string> info, List<FormatedLine> lines, string rtfFile)
		{
			InitializeComponent();

			foreach (var line in info)
			{
				rtbPodsumowanie.AppendText(line + "\n");
			}
			foreach (var line in lines)
			{
				rtbPodsumowanie.SelectionStart = rtbPodsumowanie.TextLength;
				rtbPodsumowanie.SelectionColor = line.Status == FormatedLine.EStatus.Error ? Color.Red : (line.Status == FormatedLine.EStatus.Warning ? Color.DarkOrange : Color.Black);
				rtbPodsumowanie.AppendText(string.Format("{0}{1}\n", line.Header, line.Text));
			}

			if (!string.IsNullOrEmpty(rtfFile))
				rtbPodsumowanie.SaveFile(rtfFile, RichTextBoxStreamType.RichText);
		}
	} // frmPodsumowanie
} // Export2WAPRO
