/*
 * Shows an about window with the product name and two picture-and-label pairs, each of which opens
 * another form and then closes this one. On load, the product name is read from the assembly's
 * AssemblyProductAttribute and put into the title and description. The load also writes a value
 * into an INI file beside the executable when that key reads back empty. Every handler catches its
 * own exceptions and passes the message, stack trace, window title and current time to
 * ErrorReporter.Report.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;

public sealed class AboutForm : Form
{
	private System.ComponentModel.IContainer components;

	private GroupBox infoGroupBox;

	private Label secondaryLinkLabel;

	private Label mainLinkLabel;

	private PictureBox secondaryPictureBox;

	private PictureBox mainPictureBox;

	private Label descriptionLabel;

	private PictureBox logoPictureBox;

	private GroupBox linksGroupBox;

	private Label webLinkLabel;

	/// <summary>
	/// Win32 INI-file functions from kernel32, used only by EnsureIniEntry, which ignores their
	/// return values.
	/// </summary>
	[DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
	private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);

	[DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
	private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string filePath);

	public AboutForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Opens a new MainForm and then closes this window; if construction or Show throws, this
	/// window stays open and the error is reported. The label handler below does the same.
	/// </summary>
	private void mainPictureBox_Click(object sender, EventArgs e)
	{
		try
		{
			MainForm mainForm = new MainForm();
			mainForm.Show();
			Close();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void mainLinkLabel_Click(object sender, EventArgs e)
	{
		try
		{
			MainForm mainForm = new MainForm();
			mainForm.Show();
			Close();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Same pattern as the main pair, but opens SecondaryForm.
	/// </summary>
	private void secondaryPictureBox_Click(object sender, EventArgs e)
	{
		try
		{
			SecondaryForm secondaryForm = new SecondaryForm();
			secondaryForm.Show();
			Close();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void secondaryLinkLabel_Click(object sender, EventArgs e)
	{
		try
		{
			SecondaryForm secondaryForm = new SecondaryForm();
			secondaryForm.Show();
			Close();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Builds the title from two stored fragments around the product name, overwriting the title
	/// set in InitializeComponent, and replaces each occurrence of a stored token in the
	/// description with that name.
	/// </summary>
	private void AboutForm_Load(object sender, EventArgs e)
	{
		try
		{
			Text = StringTable.Get(-1753444105) + GetProductName() + StringTable.Get(-1753444217);
			descriptionLabel.Text = descriptionLabel.Text.Replace(StringTable.Get(-1753444166), GetProductName());
			EnsureIniEntry();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Reads the key into a 255-character buffer with an empty default, so a missing key and an
	/// empty value look the same. Only then is the executable name written, so an existing value is
	/// never replaced.
	/// </summary>
	private void EnsureIniEntry()
	{
		try
		{
			StringBuilder stringBuilder = new StringBuilder(255);
			GetPrivateProfileString(StringTable.Get(-1753444173), StringTable.Get(-1753443515), string.Empty, stringBuilder, 255, Application.StartupPath + StringTable.Get(-1753441769));
			if (stringBuilder.ToString() == string.Empty)
			{
				WritePrivateProfileString(StringTable.Get(-1753444173), StringTable.Get(-1753443515), GetExecutableName(), Application.StartupPath + StringTable.Get(-1753441769));
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Takes the running executable's file name without its folder, strips two stored substrings
	/// from it, and returns a stored fallback string if anything throws.
	/// </summary>
	private string GetExecutableName()
	{
		try
		{
			FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
			return fileInfo.Name.Replace(StringTable.Get(-1753441710), string.Empty).Replace(StringTable.Get(-1753441687), string.Empty);
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
			return StringTable.Get(-1753443990);
		}
	}

	/// <summary>
	/// Returns the first AssemblyProductAttribute's Product, or an empty string when there is none,
	/// so the title and description then get nothing inserted.
	/// </summary>
	public string GetProductName()
	{
		object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
		if (customAttributes.Length == 0)
		{
			return string.Empty;
		}
		return ((AssemblyProductAttribute)customAttributes[0]).Product;
	}

	private void webLinkLabel_Click(object sender, EventArgs e)
	{
		try
		{
			Process.Start(StringTable.Get(-1753421139));
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
		infoGroupBox = new GroupBox();
		webLinkLabel = new Label();
		logoPictureBox = new PictureBox();
		descriptionLabel = new Label();
		secondaryLinkLabel = new Label();
		mainLinkLabel = new Label();
		secondaryPictureBox = new PictureBox();
		mainPictureBox = new PictureBox();
		linksGroupBox = new GroupBox();
		infoGroupBox.SuspendLayout();
		((ISupportInitialize)logoPictureBox).BeginInit();
		((ISupportInitialize)secondaryPictureBox).BeginInit();
		((ISupportInitialize)mainPictureBox).BeginInit();
		linksGroupBox.SuspendLayout();
		SuspendLayout();
		infoGroupBox.BackColor = Color.Transparent;
		infoGroupBox.Controls.Add(webLinkLabel);
		infoGroupBox.Controls.Add(logoPictureBox);
		infoGroupBox.Controls.Add(descriptionLabel);
		infoGroupBox.Location = new Point(12, 12);
		infoGroupBox.Name = StringTable.Get(-1753431410);
		infoGroupBox.Size = new Size(520, 156);
		infoGroupBox.TabIndex = 0;
		infoGroupBox.TabStop = false;
		webLinkLabel.AutoSize = true;
		webLinkLabel.Cursor = Cursors.Hand;
		webLinkLabel.Font = new Font(StringTable.Get(-1753431895), 9f, FontStyle.Regular, GraphicsUnit.Point, 162);
		webLinkLabel.ForeColor = Color.SaddleBrown;
		webLinkLabel.Location = new Point(468, 129);
		webLinkLabel.Name = StringTable.Get(-1753430523);
		webLinkLabel.Size = new Size(46, 15);
		webLinkLabel.TabIndex = 6;
		webLinkLabel.Text = StringTable.Get(-1753443477);
		webLinkLabel.Click += webLinkLabel_Click;
		logoPictureBox.Image = (Image)resources.GetObject(StringTable.Get(-1753418531));
		logoPictureBox.Location = new Point(15, 19);
		logoPictureBox.Name = StringTable.Get(-1753418523);
		logoPictureBox.Size = new Size(128, 128);
		logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
		logoPictureBox.TabIndex = 5;
		logoPictureBox.TabStop = false;
		descriptionLabel.Font = new Font(StringTable.Get(-1753431895), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
		descriptionLabel.ForeColor = Color.DarkSlateGray;
		descriptionLabel.Location = new Point(154, 16);
		descriptionLabel.Name = StringTable.Get(-1753443470);
		descriptionLabel.Size = new Size(357, 128);
		descriptionLabel.TabIndex = 4;
		descriptionLabel.Text = resources.GetString(StringTable.Get(-1753443554));
		descriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
		secondaryLinkLabel.AutoSize = true;
		secondaryLinkLabel.Cursor = Cursors.Hand;
		secondaryLinkLabel.ForeColor = Color.DarkSlateGray;
		secondaryLinkLabel.Location = new Point(313, 158);
		secondaryLinkLabel.Name = StringTable.Get(-1753443545);
		secondaryLinkLabel.Size = new Size(114, 13);
		secondaryLinkLabel.TabIndex = 3;
		secondaryLinkLabel.Text = StringTable.Get(-1753444154);
		secondaryLinkLabel.Click += secondaryLinkLabel_Click;
		mainLinkLabel.AutoSize = true;
		mainLinkLabel.Cursor = Cursors.Hand;
		mainLinkLabel.ForeColor = Color.DarkSlateGray;
		mainLinkLabel.Location = new Point(126, 158);
		mainLinkLabel.Name = StringTable.Get(-1753443534);
		mainLinkLabel.Size = new Size(102, 13);
		mainLinkLabel.TabIndex = 2;
		mainLinkLabel.Text = StringTable.Get(-1753441860);
		mainLinkLabel.Click += mainLinkLabel_Click;
		secondaryPictureBox.Cursor = Cursors.Hand;
		secondaryPictureBox.Image = (Image)resources.GetObject(StringTable.Get(-1753443365));
		secondaryPictureBox.Location = new Point(304, 19);
		secondaryPictureBox.Name = StringTable.Get(-1753443331);
		secondaryPictureBox.Size = new Size(128, 128);
		secondaryPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
		secondaryPictureBox.TabIndex = 1;
		secondaryPictureBox.TabStop = false;
		secondaryPictureBox.Click += secondaryPictureBox_Click;
		mainPictureBox.Cursor = Cursors.Hand;
		mainPictureBox.Image = (Image)resources.GetObject(StringTable.Get(-1753443451));
		mainPictureBox.Location = new Point(116, 19);
		mainPictureBox.Name = StringTable.Get(-1753443423);
		mainPictureBox.Size = new Size(128, 128);
		mainPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
		mainPictureBox.TabIndex = 0;
		mainPictureBox.TabStop = false;
		mainPictureBox.Click += mainPictureBox_Click;
		linksGroupBox.BackColor = Color.Transparent;
		linksGroupBox.Controls.Add(secondaryPictureBox);
		linksGroupBox.Controls.Add(mainLinkLabel);
		linksGroupBox.Controls.Add(mainPictureBox);
		linksGroupBox.Controls.Add(secondaryLinkLabel);
		linksGroupBox.Location = new Point(12, 174);
		linksGroupBox.Name = StringTable.Get(-1753431922);
		linksGroupBox.Size = new Size(520, 188);
		linksGroupBox.TabIndex = 4;
		linksGroupBox.TabStop = false;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.WhiteSmoke;
		base.BackgroundImageLayout = ImageLayout.Stretch;
		base.ClientSize = new Size(550, 374);
		Controls.Add(linksGroupBox);
		Controls.Add(infoGroupBox);
		base.DoubleBuffered = true;
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.Icon = (Icon)resources.GetObject(StringTable.Get(-1753430312));
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringTable.Get(-1753443773);
		base.StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.Get(-1753443759);
		base.TopMost = true;
		base.Load += AboutForm_Load;
		infoGroupBox.ResumeLayout(performLayout: false);
		infoGroupBox.PerformLayout();
		((ISupportInitialize)logoPictureBox).EndInit();
		((ISupportInitialize)secondaryPictureBox).EndInit();
		((ISupportInitialize)mainPictureBox).EndInit();
		linksGroupBox.ResumeLayout(performLayout: false);
		linksGroupBox.PerformLayout();
		ResumeLayout(performLayout: false);
	}
}
