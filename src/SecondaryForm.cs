/*
 * Lets the user pick items in the modal RangeSelectionForm and shows what it hands back in a
 * read-only text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Opens the selection dialog and shows the items it hands back through SelectionState.
/// </summary>
public sealed class SecondaryForm : Form
{
	private Button selectButton;

	private TextBox selectedTextBox;

	public SecondaryForm()
	{
		InitializeComponent();
	}

	private void selectButton_Click(object sender, EventArgs e)
	{
		try
		{
			// Cleared first so that a flag left true by an earlier dialog is not taken as this
			// one's confirmation; an unconfirmed dialog leaves the text unchanged.
			SelectionState.IsConfirmed = false;
			RangeSelectionForm rangeSelectionForm = new RangeSelectionForm();
			rangeSelectionForm.ShowDialog();
			if (SelectionState.IsConfirmed)
			{
				selectedTextBox.Text = SelectionState.SelectedItems;
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void InitializeComponent()
	{
		selectButton = new Button();
		selectedTextBox = new TextBox();
		SuspendLayout();
		selectButton.Location = new Point(12, 12);
		selectButton.Size = new Size(100, 25);
		selectButton.TabIndex = 0;
		selectButton.Text = "Seç";
		selectButton.Click += selectButton_Click;
		selectedTextBox.Location = new Point(12, 43);
		selectedTextBox.Multiline = true;
		selectedTextBox.ReadOnly = true;
		selectedTextBox.ScrollBars = ScrollBars.Vertical;
		selectedTextBox.Size = new Size(360, 120);
		selectedTextBox.TabIndex = 1;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(384, 175);
		Controls.Add(selectButton);
		Controls.Add(selectedTextBox);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.MaximizeBox = false;
		base.StartPosition = FormStartPosition.CenterScreen;
		Text = "Seçim";
		ResumeLayout(performLayout: false);
	}
}
