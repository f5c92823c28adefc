using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Export2WAPRO.Tests
{
	/// <summary>
	/// Baza testowa (stubs/subiekt/start.sh subiekt_test) i okno frmMain prowadzone tak, jak łączy je program.
	/// </summary>
	static class Gui
	{
		public const string Connection = "Provider=SQLOLEDB.1;Persist Security Info=True;Data Source=localhost;Initial Catalog=subiekt_test;User ID=subiekt;Password=subiekt";

		/// <summary>
		/// Odpowiedź na okno modalne inne niż komunikat (można zmienić w trakcie akcji)
		/// </summary>
		public static Action<Form> Answer;

		public static void Sql(string sql)
		{
			Scalar(sql);
		}

		public static object Scalar(string sql)
		{
			using (var con = new NpgsqlConnection("Host=localhost;Database=subiekt_test;Username=subiekt;Password=subiekt"))
			{
				con.Open();
				using (var com = new NpgsqlCommand(sql, con))
				{
					return com.ExecuteScalar();
				}
			}
		}

		/// <summary>
		/// Pusta baza: wszystkie tabele bez wierszy, parametry domyślne
		/// </summary>
		public static void Reset()
		{
			// Every public table except the parameters table is emptied. Then Katalog becomes
			// empty and every other parameter becomes '0'.
			Sql("DO $$ DECLARE t text; BEGIN FOR t IN SELECT tablename FROM pg_tables WHERE schemaname = 'public' AND tablename <> 'export2wapro_parametry' LOOP EXECUTE 'TRUNCATE ' || t; END LOOP; END $$;"
				+ " UPDATE Export2WAPRO_Parametry SET par_Wartosc = CASE par_Nazwa WHEN 'Katalog' THEN '' ELSE '0' END;");
		}

		/// <summary>
		/// Akcja na osobnym wątku STA; okna modalne, które pokaże, przechodzą przez answer (domyślnie: zamknięcie).
		/// Zwraca treść każdego okna (komunikat albo tytuł i tekst pól RichTextBox).
		/// </summary>
		public static List<string> Run(Action action, Action<Form> answer = null)
		{
			Answer = answer;
			var seen = new List<string>();
			Exception error = null;
			var thread = new Thread(() =>
			{
				var handled = new HashSet<Form>();
				// This timer ticks only while a message loop runs, so it fires from inside each
				// modal dialog's own loop.
				var timer = new System.Windows.Forms.Timer { Interval = 100 };
				timer.Tick += (s, e) =>
				{
					foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !handled.Contains(f)).ToList())
					{
						handled.Add(form);
						// A form with the private field msgbox_text counts as a message box. Its
						// text is recorded and it is always closed, never passed to Answer.
						var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						seen.Add(text != null ? (string)text.GetValue(form) : string.Join("\n", new[] { form.Text }.Concat(form.Controls.OfType<RichTextBox>().Select(r => r.Text))));
						// Answer is read at each tick, so an action may change it midway.
						if (Answer != null && text == null)
							Answer(form);
						else
							form.Close();
					}
				};
				timer.Start();
				try
				{
					action();
				}
				catch (Exception ex)
				{
					// The exception is caught here and rethrown after Join, because an exception
					// left on this thread would end the test process.
					error = ex;
				}
				timer.Dispose();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				throw new Exception(error.Message, error);
			return seen;
		}

		/// <summary>
		/// frmMain za kontrolą licencji: bez FrmMainLoad, z otwartym połączeniem i źródłem Subiekt GT, jak po starcie.
		/// </summary>
		public static frmMain Open(int magId = 1)
		{
			var form = new frmMain(new ADODB.Connection { ConnectionString = Connection }, magId);
			// The Load handler is removed before Show, which raises Load, so FrmMainLoad never
			// runs.
			form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "FrmMainLoad");
			form.Show();
			((DbConnection)typeof(frmMain).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Open();
			Call(form, "rbSourceSGT_CheckedChanged");
			// Both dates are set to today, so rows inserted with CURRENT_DATE fall inside the
			// period.
			form.Get<DateTimePicker>("dtpDataOd").Value = form.Get<DateTimePicker>("dtpDataDo").Value = DateTime.Today;
			return form;
		}

		public static void Call(Form form, string handler)
		{
			form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		public static T Get<T>(this Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		public static string[] Items(this CheckedListBox list, bool onlyChecked = false)
		{
			return (onlyChecked ? list.CheckedItems.Cast<object>() : list.Items.Cast<object>()).Select(x => x.ToString()).ToArray();
		}
	}
}
