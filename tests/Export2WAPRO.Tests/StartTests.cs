/*
 * Opens the main window for a company whose NIP has no licence and checks that the window shows
 * the licence message and then closes itself.
 */
using System.Windows.Forms;
using Xunit;

namespace Export2WAPRO.Tests
{
	public class StartTests
	{
		[Fact]
		public void UnlicensedCompanyGetsMessageAndWindowCloses()
		{
			Gui.Reset();
			Gui.Sql("INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_NIP) VALUES (1, 1, 8, '526-000-00-00')");
			frmMain form = null;

			var dialogs = Gui.Run(() =>
			{
				form = new frmMain(new ADODB.Connection { ConnectionString = Gui.Connection }, 1);
				Application.Run(form);
			});

			Assert.Equal(new[] { "Brak licencji dla podmiotu o numerze NIP 526-000-00-00." }, dialogs);
			Assert.True(form.IsDisposed);
		}
	}
}
