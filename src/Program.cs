using System;
using System.Windows.Forms;

namespace Export2WAPRO
{
	static class Program
	{
		/// <summary>
		/// Start dodatku: parametr 1 - parametry połączenia ADO z bazą Subiekta GT, parametr 2 - identyfikator bieżącego magazynu
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			var connection = new ADODB.Connection();
			connection.ConnectionString = args[0];
			Application.Run(new frmMain(connection, int.Parse(args[1])));
		}
	}
}
