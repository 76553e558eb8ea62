/*
 * Shows a fixed three-button menu, and each button opens a new RecordForm, SecondaryForm or
 * AboutForm without waiting for it to close. An exception from building or showing that form goes
 * to ErrorReporter with the menu's title and the current time, and the menu stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class MainForm : Form
{
	private Button recordButton;

	private Button secondaryButton;

	private Button aboutButton;

	public MainForm()
	{
		InitializeComponent();
	}

	private void recordButton_Click(object sender, EventArgs e)
	{
		try
		{
			// A new instance on every click, so repeated clicks open several copies.
			RecordForm recordForm = new RecordForm();
			recordForm.Show();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void secondaryButton_Click(object sender, EventArgs e)
	{
		try
		{
			SecondaryForm secondaryForm = new SecondaryForm();
			secondaryForm.Show();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void aboutButton_Click(object sender, EventArgs e)
	{
		try
		{
			AboutForm aboutForm = new AboutForm();
			aboutForm.Show();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void InitializeComponent()
	{
		recordButton = new Button();
		secondaryButton = new Button();
		aboutButton = new Button();
		SuspendLayout();
		recordButton.Location = new Point(12, 12);
		recordButton.Size = new Size(200, 30);
		recordButton.TabIndex = 0;
		recordButton.Text = "Mail Hesapları";
		recordButton.Click += recordButton_Click;
		secondaryButton.Location = new Point(12, 48);
		secondaryButton.Size = new Size(200, 30);
		secondaryButton.TabIndex = 1;
		secondaryButton.Text = "Seçim";
		secondaryButton.Click += secondaryButton_Click;
		aboutButton.Location = new Point(12, 84);
		aboutButton.Size = new Size(200, 30);
		aboutButton.TabIndex = 2;
		aboutButton.Text = "Hakkında";
		aboutButton.Click += aboutButton_Click;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(224, 126);
		Controls.Add(recordButton);
		Controls.Add(secondaryButton);
		Controls.Add(aboutButton);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.MaximizeBox = false;
		base.StartPosition = FormStartPosition.CenterScreen;
		Text = "Ana Menü";
		ResumeLayout(performLayout: false);
	}
}
