/*
 * Lets the user tick items read from an OLE DB source, narrowed by a filter text and optionally by
 * a group loaded from a second query. LoadItems refills the checklist and UpdateCount sets the
 * window title from another query, and the filter box, group check box and group combo each rerun
 * both. The OK and range buttons join the ticked items into SelectionState.SelectedItems, set
 * SelectionState.IsConfirmed and close the form, so the result lives in static state, not a return
 * value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

public sealed class RangeSelectionForm : Form
{
	public static string StoredValue;

	private System.ComponentModel.IContainer components;

	private GroupBox mainGroupBox;

	private CheckedListBox itemsListBox;

	private Button clearAllButton;

	private Button selectAllButton;

	private Button okButton;

	private TextBox filterTextBox;

	private Label filterLabel;

	private Button rangeButton;

	private ComboBox rangeComboBox;

	private Label rangeLabel;

	private ComboBox groupComboBox;

	private CheckBox groupCheckBox;

	public RangeSelectionForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// LoadGroups runs last because binding the group combo can raise SelectedIndexChanged, whose
	/// handler reloads the list and title again. The range combo gets its first entry as a default.
	/// </summary>
	private void RangeSelectionForm_Load(object sender, EventArgs e)
	{
		try
		{
			UpdateCount();
			LoadItems();
			rangeComboBox.SelectedIndex = 0;
			LoadGroups();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Binds a DataTable from a stored query to the group combo using stored value and display
	/// column names. Selecting index 0 throws on an empty table; that is caught and reported.
	/// </summary>
	private void LoadGroups()
	{
		try
		{
			using OleDbConnection oleDbConnection = new OleDbConnection(ConnectionSettings.ConnectionString);
			oleDbConnection.Open();
			OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(StringTable.Get(-1753429534), oleDbConnection);
			DataTable dataTable = new DataTable();
			oleDbDataAdapter.Fill(dataTable);
			groupComboBox.ValueMember = StringTable.Get(-1753429607);
			groupComboBox.DisplayMember = StringTable.Get(-1753429586);
			groupComboBox.DataSource = dataTable;
			oleDbConnection.Close();
			groupComboBox.SelectedIndex = 0;
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Clearing first means each reload starts over, so ticks made before a filter or group change
	/// are lost.
	/// </summary>
	private void LoadItems()
	{
		try
		{
			itemsListBox.Items.Clear();
			using OleDbConnection oleDbConnection = new OleDbConnection(ConnectionSettings.ConnectionString);
			oleDbConnection.Open();
			// Single quotes in the filter are doubled before it is spliced into the query, and the
			// selected group value is appended when the group box is ticked. UpdateCount builds
			// the same condition after a different leading fragment, so the two must change
			// together.
			string query = !groupCheckBox.Checked ? StringTable.Get(-1753447579) + filterTextBox.Text.Replace("'", "''") + StringTable.Get(-1753447481) : StringTable.Get(-1753447579) + filterTextBox.Text.Replace("'", "''") + StringTable.Get(-1753447620) + groupComboBox.SelectedValue + StringTable.Get(-1753429150);
			OleDbCommand oleDbCommand = new OleDbCommand(query, oleDbConnection);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				itemsListBox.Items.Add(oleDbDataReader[StringTable.Get(-1753429126)].ToString());
			}
			oleDbConnection.Close();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void selectAllButton_Click(object sender, EventArgs e)
	{
		try
		{
			for (int i = 0; i < itemsListBox.Items.Count; i++)
			{
				itemsListBox.SetItemChecked(i, value: true);
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void clearAllButton_Click(object sender, EventArgs e)
	{
		try
		{
			for (int i = 0; i < itemsListBox.Items.Count; i++)
			{
				itemsListBox.SetItemChecked(i, value: false);
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// IsConfirmed is set even when nothing is ticked; SelectedItems then stays empty.
	/// </summary>
	private void okButton_Click(object sender, EventArgs e)
	{
		try
		{
			SelectionState.IsConfirmed = true;
			SelectionState.SelectedItems = string.Empty;
			foreach (object checkedItem in itemsListBox.CheckedItems)
			{
				// The separator goes only between items, so ticked items A and B give A,
				// separator, B.
				SelectionState.SelectedItems = SelectionState.SelectedItems != string.Empty ? SelectionState.SelectedItems + StringTable.Get(-1753447459) + checkedItem.ToString() : checkedItem.ToString();
			}
			Close();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void filterTextBox_TextChanged(object sender, EventArgs e)
	{
		try
		{
			LoadItems();
			UpdateCount();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Start and end come from the selected entry, or from the typed text when nothing is selected,
	/// split at the first occurrence of a stored separator. If parsing throws, nothing in
	/// SelectionState changes and the form stays open.
	/// </summary>
	private void rangeButton_Click(object sender, EventArgs e)
	{
		try
		{
			int endIndex = 0;
			int startIndex = 0;
			int separatorIndex = 0;
			if (rangeComboBox.SelectedItem != null)
			{
				separatorIndex = rangeComboBox.SelectedItem.ToString().IndexOf(StringTable.Get(-1753447469));
				startIndex = Convert.ToInt32(rangeComboBox.SelectedItem.ToString().Substring(0, separatorIndex));
				endIndex = Convert.ToInt32(rangeComboBox.SelectedItem.ToString().Substring(separatorIndex + 1));
			}
			else
			{
				separatorIndex = rangeComboBox.Text.IndexOf(StringTable.Get(-1753447469));
				startIndex = Convert.ToInt32(rangeComboBox.Text.Substring(0, separatorIndex));
				endIndex = Convert.ToInt32(rangeComboBox.Text.Substring(separatorIndex + 1));
			}
			for (int i = 0; i < itemsListBox.Items.Count; i++)
			{
				// Zero-based and inclusive: start 5 and end 9 tick items 5 through 9, five items.
				// Indexes past the list are skipped, and earlier ticks outside the range stay.
				if (i >= startIndex && i <= endIndex)
				{
					itemsListBox.SetItemChecked(i, value: true);
				}
			}
			SelectionState.SelectedItems = string.Empty;
			foreach (object checkedItem in itemsListBox.CheckedItems)
			{
				SelectionState.SelectedItems = SelectionState.SelectedItems != string.Empty ? SelectionState.SelectedItems + StringTable.Get(-1753447459) + checkedItem.ToString() : checkedItem.ToString();
			}
			SelectionState.IsConfirmed = true;
			Close();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void groupCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		try
		{
			if (groupCheckBox.Checked)
			{
				groupComboBox.Enabled = true;
				LoadItems();
				UpdateCount();
			}
			else
			{
				groupComboBox.Enabled = false;
				LoadItems();
				UpdateCount();
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	private void groupComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		try
		{
			LoadItems();
			UpdateCount();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex.Message + Environment.NewLine + ex.StackTrace.ToString(), Text, DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Uses the same filter and group condition as LoadItems. The title is rewritten for each
	/// returned row, so the last row wins, and with no rows it is left unchanged.
	/// </summary>
	private void UpdateCount()
	{
		try
		{
			using OleDbConnection oleDbConnection = new OleDbConnection(ConnectionSettings.ConnectionString);
			oleDbConnection.Open();
			string query = !groupCheckBox.Checked ? StringTable.Get(-1753447445) + filterTextBox.Text.Replace("'", "''") + StringTable.Get(-1753447481) : StringTable.Get(-1753447445) + filterTextBox.Text.Replace("'", "''") + StringTable.Get(-1753447620) + groupComboBox.SelectedValue + StringTable.Get(-1753429150);
			OleDbCommand oleDbCommand = new OleDbCommand(query, oleDbConnection);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				Text = StringTable.Get(-1753447501) + oleDbDataReader[StringTable.Get(-1753447906)].ToString() + StringTable.Get(-1753447889);
			}
			oleDbConnection.Close();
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeSelectionForm));
		mainGroupBox = new GroupBox();
		groupCheckBox = new CheckBox();
		groupComboBox = new ComboBox();
		rangeLabel = new Label();
		rangeButton = new Button();
		rangeComboBox = new ComboBox();
		filterTextBox = new TextBox();
		filterLabel = new Label();
		okButton = new Button();
		clearAllButton = new Button();
		selectAllButton = new Button();
		itemsListBox = new CheckedListBox();
		mainGroupBox.SuspendLayout();
		SuspendLayout();
		mainGroupBox.BackColor = Color.Transparent;
		mainGroupBox.Controls.Add(groupCheckBox);
		mainGroupBox.Controls.Add(groupComboBox);
		mainGroupBox.Controls.Add(rangeLabel);
		mainGroupBox.Controls.Add(rangeButton);
		mainGroupBox.Controls.Add(rangeComboBox);
		mainGroupBox.Controls.Add(filterTextBox);
		mainGroupBox.Controls.Add(filterLabel);
		mainGroupBox.Controls.Add(okButton);
		mainGroupBox.Controls.Add(clearAllButton);
		mainGroupBox.Controls.Add(selectAllButton);
		mainGroupBox.Controls.Add(itemsListBox);
		mainGroupBox.Location = new Point(12, 12);
		mainGroupBox.Name = StringTable.Get(-1753431410);
		mainGroupBox.Size = new Size(407, 586);
		mainGroupBox.TabIndex = 0;
		mainGroupBox.TabStop = false;
		mainGroupBox.Text = StringTable.Get(-1753427525);
		groupCheckBox.AutoSize = true;
		groupCheckBox.Location = new Point(6, 45);
		groupCheckBox.Name = StringTable.Get(-1753447904);
		groupCheckBox.RightToLeft = RightToLeft.Yes;
		groupCheckBox.Size = new Size(134, 17);
		groupCheckBox.TabIndex = 31;
		groupCheckBox.Text = StringTable.Get(-1753447738);
		groupCheckBox.UseVisualStyleBackColor = true;
		groupCheckBox.CheckedChanged += groupCheckBox_CheckedChanged;
		groupComboBox.Enabled = false;
		groupComboBox.FormattingEnabled = true;
		groupComboBox.Location = new Point(149, 43);
		groupComboBox.Name = StringTable.Get(-1753430737);
		groupComboBox.Size = new Size(252, 21);
		groupComboBox.TabIndex = 30;
		groupComboBox.SelectedIndexChanged += groupComboBox_SelectedIndexChanged;
		rangeLabel.AutoSize = true;
		rangeLabel.Location = new Point(6, 561);
		rangeLabel.Name = StringTable.Get(-1753430523);
		rangeLabel.Size = new Size(78, 13);
		rangeLabel.TabIndex = 28;
		rangeLabel.Text = StringTable.Get(-1753447695);
		rangeButton.BackColor = Color.Transparent;
		rangeButton.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753447770));
		rangeButton.BackgroundImageLayout = ImageLayout.Stretch;
		rangeButton.Location = new Point(232, 555);
		rangeButton.Name = StringTable.Get(-1753447074);
		rangeButton.Size = new Size(169, 25);
		rangeButton.TabIndex = 27;
		rangeButton.Text = StringTable.Get(-1753447066);
		rangeButton.UseVisualStyleBackColor = false;
		rangeButton.Click += rangeButton_Click;
		rangeComboBox.FormattingEnabled = true;
		rangeComboBox.Items.AddRange(new object[]
		{
			StringTable.Get(-1753447121),
			StringTable.Get(-1753447133),
			StringTable.Get(-1753447115),
			StringTable.Get(-1753446969),
			StringTable.Get(-1753446951),
			StringTable.Get(-1753446933),
			StringTable.Get(-1753446915),
			StringTable.Get(-1753447025)
		});
		rangeComboBox.Location = new Point(90, 558);
		rangeComboBox.Name = StringTable.Get(-1753447010);
		rangeComboBox.Size = new Size(102, 21);
		rangeComboBox.TabIndex = 26;
		filterTextBox.Location = new Point(149, 17);
		filterTextBox.Name = StringTable.Get(-1753447003);
		filterTextBox.Size = new Size(252, 20);
		filterTextBox.TabIndex = 22;
		filterTextBox.TextChanged += filterTextBox_TextChanged;
		filterLabel.AutoSize = true;
		filterLabel.Location = new Point(3, 20);
		filterLabel.Name = StringTable.Get(-1753417592);
		filterLabel.Size = new Size(140, 13);
		filterLabel.TabIndex = 21;
		filterLabel.Text = StringTable.Get(-1753447347);
		okButton.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753447320));
		okButton.BackgroundImageLayout = ImageLayout.Stretch;
		okButton.Location = new Point(232, 518);
		okButton.Name = StringTable.Get(-1753447403);
		okButton.Size = new Size(169, 25);
		okButton.TabIndex = 20;
		okButton.Text = StringTable.Get(-1753447218);
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += okButton_Click;
		clearAllButton.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753447291));
		clearAllButton.BackgroundImageLayout = ImageLayout.Stretch;
		clearAllButton.Location = new Point(102, 518);
		clearAllButton.Name = StringTable.Get(-1753447242);
		clearAllButton.Size = new Size(90, 25);
		clearAllButton.TabIndex = 19;
		clearAllButton.Text = StringTable.Get(-1753446565);
		clearAllButton.UseVisualStyleBackColor = true;
		clearAllButton.Click += clearAllButton_Click;
		selectAllButton.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753446538));
		selectAllButton.BackgroundImageLayout = ImageLayout.Stretch;
		selectAllButton.Location = new Point(6, 518);
		selectAllButton.Name = StringTable.Get(-1753446639);
		selectAllButton.Size = new Size(90, 25);
		selectAllButton.TabIndex = 18;
		selectAllButton.Text = StringTable.Get(-1753446600);
		selectAllButton.UseVisualStyleBackColor = true;
		selectAllButton.Click += selectAllButton_Click;
		itemsListBox.BackColor = Color.White;
		itemsListBox.FormattingEnabled = true;
		itemsListBox.HorizontalScrollbar = true;
		itemsListBox.Location = new Point(6, 73);
		itemsListBox.Name = StringTable.Get(-1753446455);
		itemsListBox.ScrollAlwaysVisible = true;
		itemsListBox.Size = new Size(395, 439);
		itemsListBox.TabIndex = 1;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753430476));
		base.ClientSize = new Size(431, 610);
		Controls.Add(mainGroupBox);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.Icon = (Icon)resources.GetObject(StringTable.Get(-1753430312));
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringTable.Get(-1753429813);
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.Get(-1753427525);
		base.TopMost = true;
		base.Load += RangeSelectionForm_Load;
		mainGroupBox.ResumeLayout(performLayout: false);
		mainGroupBox.PerformLayout();
		ResumeLayout(performLayout: false);
	}
}
