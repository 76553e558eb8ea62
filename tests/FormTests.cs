/*
 * Drives the forms through xUnit against a real SQLite file: each test gets a fresh temporary
 * database built from Database.sql. Private controls are reached by reflection and triggered with
 * PerformClick or by invoking protected On handlers, so the forms' own event code runs. Modal
 * dialogs and message boxes block the calling thread, so WhenOpen arms a timer beforehand that
 * finds the dialog inside its modal loop and acts on it. SmtpListener records what a test mail
 * sends, and growth of Errors.log shows that a handler caught and logged an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test and disposes it afterwards, so the constructor and
/// Dispose bracket every test.
/// </summary>
public sealed class FormTests : IDisposable
{
	/// <summary>
	/// A GUID-named file in the temp folder for each instance, so no test sees another test's rows.
	/// </summary>
	private readonly string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

	/// <summary>
	/// The file ErrorReporter appends to; tests compare its length before and after an action
	/// rather than reading it.
	/// </summary>
	private readonly string errorLog = Path.Combine(Application.StartupPath, "Errors.log");

	/// <summary>
	/// Captions of message boxes closed by DismissMessageBox, in the order they were closed.
	/// </summary>
	private readonly List<string> dismissedCaptions = new List<string>();

	/// <summary>
	/// The startup folder joined directly to a string-table entry, without Path.Combine; the file
	/// is deleted after each test.
	/// </summary>
	private readonly string iniFile = Application.StartupPath + StringTable.Get(-1753441769);

	public FormTests()
	{
		// Execute reads this static field, so it must be set before the schema script runs; each
		// new instance overwrites the previous test's value.
		ConnectionSettings.ConnectionString = "Data Source=" + database;
		// The schema script is read from the test output folder and run as one command.
		Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database.sql")));
	}

	public void Dispose()
	{
		// ToList copies the collection first, because disposing a form removes it from
		// Application.OpenForms while it is being walked.
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
		{
			form.Dispose();
		}
		// File.Delete does nothing for a missing file, so tests that never create the ini file
		// still get through here.
		File.Delete(database);
		File.Delete(iniFile);
	}

	/// <summary>
	/// Opens a new connection per call and binds the values by position to the ? markers, in
	/// argument order.
	/// </summary>
	private void Execute(string sql, params object[] values)
	{
		using (SqliteConnection connection = new SqliteConnection(ConnectionSettings.ConnectionString))
		using (SqliteCommand command = new SqliteCommand(sql, connection))
		{
			foreach (object value in values)
			{
				command.Parameters.Add(new SqliteParameter { Value = value });
			}
			connection.Open();
			command.ExecuteNonQuery();
		}
	}

	private void AddMail(string address, string password, string signature)
	{
		Execute("INSERT INTO Mail (ePosta, Sifre, Imza, SunucuAdresi, PortNo, MailDurumu) VALUES (?, ?, ?, ?, ?, ?)", address, password, signature, "127.0.0.1", 2525, false);
	}

	private static T Field<T>(object owner, string name)
	{
		// Only non-public instance fields are searched; a wrong name makes GetField return null
		// and the GetValue call throw.
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	private static void Raise(Control control, string method, EventArgs args)
	{
		// The overload is chosen by the runtime type of args, so DataGridViewCellEventArgs finds
		// OnCellClick; invoking the protected method raises the event as a user action would.
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
	}

	private static T OpenForm<T>() where T : Form
	{
		// The last matching form, or null when none is open; tests use null to tell whether a
		// click opened the form.
		return Application.OpenForms.OfType<T>().LastOrDefault();
	}

	/// <summary>Runs the action on the next open form of the given type name once a modal loop shows it.</summary>
	private static void WhenOpen(string typeName, Action<Form> action)
	{
		// A Windows Forms timer ticks on the UI thread, so its ticks also run inside a modal loop
		// that starts after it; it polls every 50 ms.
		Timer timer = new Timer { Interval = 50 };
		timer.Tick += (sender, e) =>
		{
			// Matched by type name rather than by type, which also reaches forms the test cannot
			// name, such as the message box's form.
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
			if (form != null)
			{
				// Stopped before the action runs, so the action fires once even if it starts
				// another modal loop.
				timer.Stop();
				action(form);
			}
		};
		timer.Start();
	}

	private void DismissMessageBox()
	{
		// Must be armed before the click that shows the box, because that click does not return
		// until the box closes.
		WhenOpen("MessageBoxForm", form =>
		{
			dismissedCaptions.Add(form.Text);
			form.Close();
		});
	}

	private static List<string> ListedAddresses(RecordForm form)
	{
		// Reads the second cell of each data row as text, skipping the grid's new-row placeholder.
		return Field<DataGridView>(form, "dgMail").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value.ToString()).ToList();
	}

	/// <summary>A minimal SMTP server on 127.0.0.1: it takes one session, answers each command and keeps the lines it receives.</summary>
	private sealed class SmtpListener : IDisposable
	{
		/// <summary>
		/// Port 0 asks the system for a free port; Port reports the one it got.
		/// </summary>
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		public readonly List<string> Lines = new List<string>();

		public readonly Task Session;

		public SmtpListener()
		{
			listener.Start();
			// Serve runs on a pool thread and accepts a single client; Session completes when that
			// client's stream ends.
			Session = Task.Run(() => Serve());
		}

		public string Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port.ToString(); }
		}

		private void Serve()
		{
			using (TcpClient client = listener.AcceptTcpClient())
			using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
			using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
			{
				// The greeting goes first, since an SMTP client waits for it before sending its
				// first command.
				writer.WriteLine("220 localhost");
				for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
				{
					Lines.Add(line);
					// Each command gets a success reply: 354 for DATA, 221 for QUIT and 250 for
					// the rest.
					writer.WriteLine(line == "DATA" ? "354 devam" : line == "QUIT" ? "221 kapanis" : "250 tamam");
					if (line == "DATA")
					{
						// Message lines up to the lone dot that ends the body are kept as sent.
						while ((line = reader.ReadLine()) != ".")
						{
							Lines.Add(line);
						}
						writer.WriteLine("250 alindi");
					}
				}
			}
		}

		public void Dispose()
		{
			// Stopping the listener makes a still-waiting AcceptTcpClient fail, which ends Serve
			// when no client ever connected.
			listener.Stop();
		}
	}

	private void SendTestMail(RecordForm form, string port)
	{
		// The test mail is expected to go both from and to this account address.
		Field<TextBox>(form, "txtMailAdi").Text = "ali@ornek.com";
		Field<TextBox>(form, "txtSifre").Text = "a1";
		Field<TextBox>(form, "txtImza").Text = "Ali";
		Field<TextBox>(form, "txtSunucuAdresi").Text = "127.0.0.1";
		Field<TextBox>(form, "txtPortNo").Text = port;
		// Armed before the click, since the send ends in a message box that would block
		// PerformClick.
		DismissMessageBox();
		Field<Button>(form, "btnMailTest").PerformClick();
	}

	private long ErrorLogLength()
	{
		// Zero when the log does not exist yet, so a first error still counts as growth.
		return File.Exists(errorLog) ? new FileInfo(errorLog).Length : 0;
	}

	[Fact]
	public void MainFormButtonsOpenTheirForms()
	{
		// The buttons open their forms non-modally, so three clicks run back to back and all three
		// forms stay open.
		MainForm main = new MainForm();
		main.Show();
		Field<Button>(main, "recordButton").PerformClick();
		Field<Button>(main, "secondaryButton").PerformClick();
		Field<Button>(main, "aboutButton").PerformClick();
		Assert.NotNull(OpenForm<RecordForm>());
		Assert.NotNull(OpenForm<SecondaryForm>());
		Assert.NotNull(OpenForm<AboutForm>());
	}

	[Fact]
	public void RecordFormListsAccountsByAddressAndSearchNarrowsThem()
	{
		AddMail("zeynep@ornek.com", "z1", "Zeynep");
		AddMail("ali@ornek.com", "a1", "Ali");
		AddMail("mehmet@ornek.com", "m1", "Mehmet");
		RecordForm form = new RecordForm();
		form.Show();
		// Rows were inserted unsorted, yet they are expected in address order.
		Assert.Equal(new[] { "ali@ornek.com", "mehmet@ornek.com", "zeynep@ornek.com" }, ListedAddresses(form));
		// The first column is hidden; ListedAddresses reads the address from the second.
		Assert.False(Field<DataGridView>(form, "dgMail").Columns[0].Visible);
		// Setting Text raises TextChanged at once, so the filter applies with no further call;
		// "zey" matches one address.
		Field<TextBox>(form, "txtCari").Text = "zey";
		Assert.Equal(new[] { "zeynep@ornek.com" }, ListedAddresses(form));
	}

	[Fact]
	public void RecordFormRowClickShowsTheAccount()
	{
		AddMail("ali@ornek.com", "a1", "Ali");
		AddMail("mehmet@ornek.com", "m1", "Mehmet");
		RecordForm form = new RecordForm();
		form.Show();
		Raise(Field<DataGridView>(form, "dgMail"), "OnCellClick", new DataGridViewCellEventArgs(1, 1));
		Assert.Equal("mehmet@ornek.com", Field<TextBox>(form, "txtMailAdi").Text);
		Assert.Equal("m1", Field<TextBox>(form, "txtSifre").Text);
		Assert.Equal("Mehmet", Field<TextBox>(form, "txtImza").Text);
	}

	[Fact]
	public void RecordFormSampleValuesAndCancelResetsTheEditMode()
	{
		AddMail("ali@ornek.com", "a1", "Ali");
		RecordForm form = new RecordForm();
		form.Show();
		// Row 0 is the only account and is clicked so that the update has a row to edit.
		Raise(Field<DataGridView>(form, "dgMail"), "OnCellClick", new DataGridViewCellEventArgs(1, 0));
		Button update = Field<Button>(form, "btnGuncelle");
		update.PerformClick();
		// Edit mode shows only as the caption changing away from Güncelle, whatever the new
		// caption is.
		Assert.NotEqual("Güncelle", update.Text);
		Assert.False(Field<Button>(form, "btnDuzenle").Enabled);
		Field<Button>(form, "btnOrnek").PerformClick();
		Assert.Equal("ornk@example.com", Field<TextBox>(form, "txtMailAdi").Text);
		Assert.Equal("587", Field<TextBox>(form, "txtPortNo").Text);
		// Cancel is expected to restore both captions, clear and lock the fields, and re-enable
		// the other buttons and the grid.
		Field<Button>(form, "btnIptal").PerformClick();
		Assert.Equal("Güncelle", update.Text);
		Assert.Equal("Ekle", Field<Button>(form, "btnDuzenle").Text);
		Assert.Equal(string.Empty, Field<TextBox>(form, "txtMailAdi").Text);
		Assert.False(Field<TextBox>(form, "txtMailAdi").Enabled);
		Assert.True(Field<Button>(form, "btnDuzenle").Enabled && Field<Button>(form, "btnSil").Enabled && Field<DataGridView>(form, "dgMail").Enabled);
	}

	[Fact]
	public void RecordFormSaveWithARequiredFieldEmptyStaysInAddMode()
	{
		RecordForm form = new RecordForm();
		form.Show();
		Button add = Field<Button>(form, "btnDuzenle");
		add.PerformClick();
		// In add mode the same button reads Kaydet and saves on its next click.
		Assert.Equal("Kaydet", add.Text);
		Assert.True(Field<TextBox>(form, "txtMailAdi").Enabled);
		Field<TextBox>(form, "txtMailAdi").Text = "yeni@ornek.com";
		// Only the address is filled, so the save is expected to show a box and keep add mode with
		// the grid locked.
		DismissMessageBox();
		add.PerformClick();
		Assert.Equal("Kaydet", add.Text);
		Assert.False(Field<DataGridView>(form, "dgMail").Enabled);
	}

	[Fact]
	public void RecordFormUpdateWithoutASelectedRowDoesNotEnterEditMode()
	{
		AddMail("ali@ornek.com", "a1", "Ali");
		RecordForm form = new RecordForm();
		form.Show();
		// An account exists but no row was clicked, so a box is expected and edit mode must not
		// start.
		DismissMessageBox();
		Field<Button>(form, "btnGuncelle").PerformClick();
		Assert.Equal("Güncelle", Field<Button>(form, "btnGuncelle").Text);
		Assert.False(Field<TextBox>(form, "txtMailAdi").Enabled);
	}

	[Fact]
	public void AboutFormTitleHoldsTheProductNameAndItsLinksOpenTheForms()
	{
		AboutForm about = new AboutForm();
		about.Show();
		Assert.Contains("App", about.Text);
		Raise(Field<Label>(about, "mainLinkLabel"), "OnClick", EventArgs.Empty);
		Assert.True(about.IsDisposed);
		// This test created no MainForm, so a non-null result means the link opened one.
		Assert.NotNull(OpenForm<MainForm>());
		about = new AboutForm();
		about.Show();
		Raise(Field<Label>(about, "secondaryLinkLabel"), "OnClick", EventArgs.Empty);
		Assert.True(about.IsDisposed);
		Assert.NotNull(OpenForm<SecondaryForm>());
	}

	[Fact]
	public void RecordFormTestMailReachesTheAccountsServer()
	{
		using (SmtpListener smtp = new SmtpListener())
		{
			RecordForm form = new RecordForm();
			form.Show();
			SendTestMail(form, smtp.Port);
			// Waits up to 5000 ms for the SMTP session to end; SpinUntil returns false on timeout.
			Assert.True(System.Threading.SpinWait.SpinUntil(() => smtp.Session.IsCompleted, 5000));
			// Exactly one box was dismissed, captioned Bilgilendirme, so no warning came before
			// it.
			Assert.Equal(new[] { "Bilgilendirme" }, dismissedCaptions);
			// A single MAIL FROM means exactly one message was sent.
			Assert.Single(smtp.Lines, line => line.StartsWith("MAIL FROM:"));
			Assert.Contains("MAIL FROM:<ali@ornek.com>", smtp.Lines);
			Assert.Contains("RCPT TO:<ali@ornek.com>", smtp.Lines);
			// Substring(19) drops "Subject: =?utf-8?Q?", which is 8 + 1 + 10 characters, and
			// TrimEnd drops the closing "?=".
			string subject = smtp.Lines.Single(line => line.StartsWith("Subject: =?utf-8?Q?")).Substring(19).TrimEnd('?', '=');
			// Each run of =XX escapes is decoded together as UTF-8, since one character can take
			// several bytes: =C5=9F becomes ş.
			subject = Regex.Replace(subject, "(=[0-9A-F]{2})+", bytes => Encoding.UTF8.GetString(bytes.Value.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries).Select(hex => Convert.ToByte(hex, 16)).ToArray()));
			Assert.Equal("Toplu Email'e PELVALIN Grup Hoşgeldiniz", subject);
		}
	}

	[Fact]
	public void RecordFormTestMailWithANonNumericPortWarnsAndSendsNothing()
	{
		using (SmtpListener smtp = new SmtpListener())
		{
			RecordForm form = new RecordForm();
			form.Show();
			// Measured after the form is shown, so only errors from the send click count.
			long before = ErrorLogLength();
			// "yirmi" is not a number, so the handler is expected to log the error, show a warning
			// and never connect.
			SendTestMail(form, "yirmi");
			Assert.Equal(new[] { "Uyarı" }, dismissedCaptions);
			Assert.True(ErrorLogLength() > before);
			// Nothing reached the listener; its Dispose stops it while it still waits for a
			// client.
			Assert.Empty(smtp.Lines);
		}
	}

	[Fact]
	public void AboutFormWritesTheProgramNameToTheIniFileAndKeepsAnExistingValue()
	{
		// Section and key come from the string table; the test checks only how they are laid out
		// in the file.
		string section = "[" + StringTable.Get(-1753444173) + "]";
		string key = StringTable.Get(-1753443515) + "=";
		File.Delete(iniFile);
		new AboutForm().Show();
		// From a missing file the form is expected to write exactly two lines: the section header
		// and the key set to the executable's file name.
		Assert.Equal(new[] { section, key + new FileInfo(Application.ExecutablePath).Name }, File.ReadAllLines(iniFile));
		// The file is rewritten with another name first, which a later AboutForm must keep rather
		// than overwrite.
		File.WriteAllText(iniFile, section + "\n" + key + "Eski.exe\n");
		new AboutForm().Show();
		Assert.Equal(new[] { section, key + "Eski.exe" }, File.ReadAllLines(iniFile));
	}

	[Fact]
	public void RangeSelectionOkWithNothingCheckedConfirmsAnEmptySelection()
	{
		// SelectionState is static and outlives each test, so it is reset before the form can set
		// it.
		SelectionState.IsConfirmed = false;
		SelectionState.SelectedItems = null;
		RangeSelectionForm form = new RangeSelectionForm();
		form.Show();
		// OK with nothing checked must still confirm, give an empty string rather than null, and
		// close the form.
		Field<Button>(form, "okButton").PerformClick();
		Assert.True(SelectionState.IsConfirmed);
		Assert.Equal(string.Empty, SelectionState.SelectedItems);
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void RangeSelectionRangeWithoutSeparatorIsReportedAndTheFormStaysOpen()
	{
		SelectionState.IsConfirmed = false;
		RangeSelectionForm form = new RangeSelectionForm();
		form.Show();
		long before = ErrorLogLength();
		// The range button is clicked with its inputs as the form builds them; the exception must
		// be logged rather than thrown, and the form must stay open.
		Field<Button>(form, "rangeButton").PerformClick();
		Assert.True(ErrorLogLength() > before);
		Assert.False(form.IsDisposed);
		Assert.False(SelectionState.IsConfirmed);
	}

	[Fact]
	public void SecondaryFormShowsOnlyAConfirmedSelection()
	{
		SecondaryForm form = new SecondaryForm();
		form.Show();
		TextBox selected = Field<TextBox>(form, "selectedTextBox");
		selected.Text = "önceki";
		// The first dialog closes without OK, so the text box must keep its earlier value.
		WhenOpen("RangeSelectionForm", dialog => dialog.Close());
		Field<Button>(form, "selectButton").PerformClick();
		Assert.Equal("önceki", selected.Text);
		// The second dialog is confirmed with nothing checked, which replaces the text with an
		// empty string.
		WhenOpen("RangeSelectionForm", dialog => Field<Button>(dialog, "okButton").PerformClick());
		Field<Button>(form, "selectButton").PerformClick();
		Assert.Equal(string.Empty, selected.Text);
	}
}
