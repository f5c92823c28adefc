/*
 * Dialog that fills its controls from the stored program parameters when built, then on save
 * writes the edited values back to the database and closes with OK.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Export2WAPRO
{
	public partial class frmParametry : Form
	{
		private ProgramParameters _parameters;

		public frmParametry(OleDbConnection connection)
		{
			InitializeComponent();

			_parameters = new ProgramParameters(connection);
			_parameters.Read();
			txtKatalog.Text = _parameters.Katalog;
			checkDetalistaPAi.Checked = _parameters.DetalistaPAi;
			checkDetalistaFS.Checked = _parameters.DetalistaFS;
			checkPrzedrostekSGT.Checked = _parameters.PrzedrostekSGT;
		}

		private void cmdZapisz_Click(object sender, EventArgs e)
		{
			// The folder path is trimmed before it is stored, and ProgramParameters.Save writes
			// each flag as "1" or "0".
			_parameters.Katalog = txtKatalog.Text.Trim();
			_parameters.DetalistaPAi = checkDetalistaPAi.Checked;
			_parameters.DetalistaFS = checkDetalistaFS.Checked;
			_parameters.PrzedrostekSGT = checkPrzedrostekSGT.Checked;
			_parameters.Save();

			DialogResult = DialogResult.OK;
			Close();
		}
	} // frmParametry
} // Export2WAPRO
