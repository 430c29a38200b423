/*
 * Edits settings files that hold named types, each with a picture path and a list of rules. The
 * constructor builds every control in code and keeps the settings class, folder and dialog
 * filters. Load reads the statistics variables, then opens FilePath or starts empty settings. Each
 * edit goes through the abstract members that a subclass maps onto its settings object, refreshes
 * the list boxes and sets the modified flag; that flag drives the Save button and the save prompt.
 * Open, Save and Save As read or write the whole settings object with XmlSerializer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DraveZa
{
	/// <summary>
	/// A table type or a player type: a name, a picture and the rules that tell it.
	/// </summary>
	public interface ITypeWithRules
	{
		string Name { get; set; }
		string PictureFilePath { get; set; }
		/// <summary>
		/// Read-only here: the editor changes the list only through AddRule and RemoveRule, and
		/// reads it by index to match the rows of rulesListBox.
		/// </summary>
		Rule[] Rules { get; }
		void AddRule(Rule rule);
		void RemoveRule(Rule rule);
	}

	/// <summary>
	/// What the table types and player types editors share: a list of types, each with a picture and
	/// rules edited in RuleEditForm; New, Open, Save and Save As on the settings file; OK and Cancel
	/// ask to save changes, as in AutoLoadProfileForm.
	/// </summary>
	public abstract class TypesForm : Form
	{
		/// <summary>
		/// Beside the executable: the statistics variables that rules test.
		/// </summary>
		public const string StatisticsSettingsFileName = "StatisticsSettings.xml";

		private Button newButton;
		private Button openButton;
		private Button saveButton;
		private Button saveAsButton;
		private Button okButton;
		private Button cancelButton;
		private Button addTypeButton;
		private Button renameTypeButton;
		private Button deleteTypeButton;
		private Button pictureButton;
		private Button addRuleButton;
		private Button editRuleButton;
		private Button deleteRuleButton;
		private ListBox typesListBox;
		private ListBox rulesListBox;
		private TextBox nameTextBox;
		private TextBox pictureTextBox;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		private OpenFileDialog pictureFileDialog;

		/// <summary>
		/// Used with Activator.CreateInstance for new settings and with XmlSerializer for reading
		/// and writing, so the class needs a public parameterless constructor.
		/// </summary>
		private Type settingsType;
		/// <summary>
		/// Absolute, under the executable's directory; the open and save dialogs start here while
		/// no file is loaded.
		/// </summary>
		private string settingsFolder;
		private string messageBoxTitle;
		private string title;
		/// <summary>
		/// Null while the settings have not been opened or saved; Save then falls back to Save As.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Set only through updateUIState; SaveChanges prompts only while it is true.
		/// </summary>
		private bool isModify;
		/// <summary>
		/// Filled in Load; GetStatisticsVariable loops over it, so showing or editing rules needs
		/// Load to have run.
		/// </summary>
		private StatisticsVariable[] statisticsVariables;

		/// <summary>
		/// The settings being edited, of the type given to the constructor.
		/// </summary>
		protected object settings;

		/// <summary>
		/// settingsFolder is relative to the executable's directory; extension and filter go to
		/// both the open and the save dialog.
		/// </summary>
		protected TypesForm(string title, Type settingsType, string settingsFolder, string extension, string filter, string messageBoxTitle)
		{
			this.settingsType = settingsType;
			this.settingsFolder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), settingsFolder);
			this.messageBoxTitle = messageBoxTitle;
			this.title = title;

			openFileDialog = new OpenFileDialog();
			saveFileDialog = new SaveFileDialog();
			openFileDialog.DefaultExt = saveFileDialog.DefaultExt = extension;
			openFileDialog.Filter = saveFileDialog.Filter = filter;
			pictureFileDialog = new OpenFileDialog();
			pictureFileDialog.Filter = "Pictures (*.bmp;*.gif;*.jpg;*.png)|*.bmp;*.gif;*.jpg;*.png";

			AddLabel("Types:", 8, 8);
			typesListBox = new ListBox();
			typesListBox.Bounds = new Rectangle(8, 24, 200, 186);
			typesListBox.SelectedIndexChanged += new EventHandler(typesListBox_SelectedIndexChanged);
			AddLabel("Name:", 8, 219);
			nameTextBox = new TextBox();
			nameTextBox.Bounds = new Rectangle(52, 216, 156, 20);
			addTypeButton = AddButton("Add", 8, 242, 64, new EventHandler(addTypeButton_Click));
			renameTypeButton = AddButton("Rename", 76, 242, 64, new EventHandler(renameTypeButton_Click));
			deleteTypeButton = AddButton("Delete", 144, 242, 64, new EventHandler(deleteTypeButton_Click));

			AddLabel("Picture:", 224, 8);
			pictureTextBox = new TextBox();
			pictureTextBox.Bounds = new Rectangle(224, 24, 248, 20);
			pictureTextBox.ReadOnly = true;
			pictureButton = AddButton("Browse...", 480, 22, 72, new EventHandler(pictureButton_Click));
			AddLabel("Rules:", 224, 56);
			rulesListBox = new ListBox();
			rulesListBox.Bounds = new Rectangle(224, 72, 328, 138);
			rulesListBox.SelectedIndexChanged += new EventHandler(rulesListBox_SelectedIndexChanged);
			addRuleButton = AddButton("Add Rule", 224, 216, 75, new EventHandler(addRuleButton_Click));
			editRuleButton = AddButton("Edit Rule", 304, 216, 75, new EventHandler(editRuleButton_Click));
			deleteRuleButton = AddButton("Delete Rule", 384, 216, 75, new EventHandler(deleteRuleButton_Click));

			newButton = AddButton("New", 8, 280, 75, new EventHandler(newButton_Click));
			openButton = AddButton("Open...", 88, 280, 75, new EventHandler(openButton_Click));
			saveButton = AddButton("Save", 168, 280, 75, new EventHandler(saveButton_Click));
			saveAsButton = AddButton("Save As...", 248, 280, 75, new EventHandler(saveAsButton_Click));
			okButton = AddButton("OK", 396, 280, 75, new EventHandler(okButton_Click));
			cancelButton = AddButton("Cancel", 477, 280, 75, new EventHandler(cancelButton_Click));

			// The labels and buttons are added by their helpers; only the list boxes and text
			// boxes are added here.
			Controls.AddRange(new Control[] { typesListBox, nameTextBox, pictureTextBox, rulesListBox });
			ClientSize = new Size(560, 312);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = title;
			// Settings are read in Load, not here, so a caller can set FilePath after construction
			// and before showing the form.
			Load += new EventHandler(TypesForm_Load);
			Closing += new CancelEventHandler(TypesForm_Closing);
		}

		private void AddLabel(string text, int x, int y)
		{
			Label label = new Label();
			label.Location = new Point(x, y);
			label.AutoSize = true;
			label.Text = text;
			Controls.Add(label);
		}

		private Button AddButton(string text, int x, int y, int width, EventHandler click)
		{
			Button button = new Button();
			button.Bounds = new Rectangle(x, y, width, 23);
			button.Text = text;
			button.Click += click;
			Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Set before showing to open that file at load. After closing it holds the path last
		/// opened or saved, or null after New or a failed load.
		/// </summary>
		[Browsable(false)]
		public string FilePath
		{
			get { return filePath; }
			set { filePath = value; }
		}

		/// <summary>
		/// The types of the settings, in their order.
		/// </summary>
		protected abstract ITypeWithRules[] Types { get; }

		protected abstract ITypeWithRules GetTypeByName(string name);

		protected abstract void AddType(string name);

		protected abstract void RemoveType(ITypeWithRules type);

		/// <summary>
		/// The variables that the rules of these types test.
		/// </summary>
		protected abstract StatisticsVariable[] GetStatisticsVariables(StatisticsSettings statisticsSettings);

		private ITypeWithRules SelectedType
		{
			// Indexes Types by list position, which matches because RefreshTypes fills the list in
			// Types order after each change.
			get { return typesListBox.SelectedIndex == -1 ? null : Types[typesListBox.SelectedIndex]; }
		}

		private Rule SelectedRule
		{
			// With no type selected the rule list is empty, so SelectedIndex is -1 and
			// SelectedType is not reached.
			get { return rulesListBox.SelectedIndex == -1 ? null : SelectedType.Rules[rulesListBox.SelectedIndex]; }
		}

		private void TypesForm_Load(object sender, EventArgs e)
		{
			// The subclass picks which list of the deserialized statistics settings its rules
			// test.
			using (FileStream fs = new FileStream(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), StatisticsSettingsFileName), FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				statisticsVariables = GetStatisticsVariables((StatisticsSettings)new XmlSerializer(typeof(StatisticsSettings)).Deserialize(fs));
			}

			// Short-circuits: Open runs only for an existing path, and a failed Open has already
			// shown its message. Any of the three cases falls back to empty settings with no file.
			if (filePath == null || !File.Exists(filePath) || !Open(filePath))
			{
				filePath = null;
				settings = Activator.CreateInstance(settingsType);
			}
			// Index 0 selects the first type, or nothing when there are none, because RefreshTypes
			// clamps it to Count - 1 = -1.
			RefreshTypes(0);
			updateUIState(false);
		}

		/// <summary>
		/// Save is enabled only while there are unsaved changes; the title shows the file.
		/// </summary>
		private void updateUIState(bool isModify)
		{
			this.isModify = isModify;
			saveButton.Enabled = isModify;
			Text = filePath == null ? title : title + " - " + filePath;
		}

		private void ShowMessage(string message)
		{
			MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Lists the types and selects the one at index, or the last.
		/// </summary>
		private void RefreshTypes(int index)
		{
			typesListBox.Items.Clear();
			foreach (ITypeWithRules type in Types)
			{
				typesListBox.Items.Add(type.Name);
			}
			// Clamping: with 3 types, index 3 (asked for after an add) selects index 2, the last;
			// with none, Min(0, -1) = -1 clears the selection.
			typesListBox.SelectedIndex = Math.Min(index, typesListBox.Items.Count - 1);
			// Called directly so the name box, picture, rules and buttons follow the new list
			// whatever events the selection change raised.
			typesListBox_SelectedIndexChanged(typesListBox, EventArgs.Empty);
		}

		private void typesListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ITypeWithRules type = SelectedType;
			// Each action that needs a type is disabled without one, which keeps SelectedType
			// non-null in those click handlers.
			renameTypeButton.Enabled = deleteTypeButton.Enabled = pictureButton.Enabled = addRuleButton.Enabled = type != null;
			// With no selection the name box keeps its text, so a typed name stays ready for Add.
			if (type != null)
			{
				nameTextBox.Text = type.Name;
			}
			pictureTextBox.Text = type == null ? string.Empty : type.PictureFilePath;
			RefreshRules(0);
		}

		private void RefreshRules(int index)
		{
			rulesListBox.Items.Clear();
			if (SelectedType != null)
			{
				foreach (Rule rule in SelectedType.Rules)
				{
					StatisticsVariable variable = GetStatisticsVariable(rule.Variable);
					// A rule whose variable is missing from the statistics settings shows its raw
					// variable string. A Between rule with values 10 and 20 reads "variable
					// condition 10 - 20"; other conditions end at Value1.
					string text = (variable != null ? variable.Name : rule.Variable) + " " + ConditionItem.GetConditionName(rule.Condition) + " " + rule.Value1;
					rulesListBox.Items.Add(rule.Condition == ConditionType.Between ? text + " - " + rule.Value2 : text);
				}
			}
			// Same clamping as RefreshTypes: index Count asked for after an add selects the new
			// last rule.
			rulesListBox.SelectedIndex = Math.Min(index, rulesListBox.Items.Count - 1);
			rulesListBox_SelectedIndexChanged(rulesListBox, EventArgs.Empty);
		}

		private void rulesListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This keeps SelectedRule non-null in the Edit Rule and Delete Rule handlers.
			editRuleButton.Enabled = deleteRuleButton.Enabled = rulesListBox.SelectedIndex != -1;
		}

		private StatisticsVariable GetStatisticsVariable(string variable)
		{
			// Linear search on the Variable key; the first match wins and null means no match.
			foreach (StatisticsVariable statisticsVariable in statisticsVariables)
			{
				if (statisticsVariable.Variable == variable)
				{
					return statisticsVariable;
				}
			}
			return null;
		}

		/// <summary>
		/// An empty name and the name of another type are refused with their messages.
		/// </summary>
		private bool CheckTypeName(string name)
		{
			// Checked in order: an empty name (after the callers' Trim) first, then any type that
			// GetTypeByName finds under that name.
			string message = name.Length == 0 ? Properties.Resources.message_error_invalidtypename :
				GetTypeByName(name) != null ? Properties.Resources.message_error_typealreadyexist : null;
			if (message != null)
			{
				ShowMessage(message);
			}
			return message == null;
		}

		private void addTypeButton_Click(object sender, EventArgs e)
		{
			string name = nameTextBox.Text.Trim();
			if (CheckTypeName(name))
			{
				AddType(name);
				// Count taken before the refresh asks for the last row, and RefreshTypes clamps
				// it.
				RefreshTypes(typesListBox.Items.Count);
				updateUIState(true);
			}
		}

		private void renameTypeButton_Click(object sender, EventArgs e)
		{
			string name = nameTextBox.Text.Trim();
			if (CheckTypeName(name))
			{
				SelectedType.Name = name;
				// Refreshes the shown name and keeps the same row selected.
				RefreshTypes(typesListBox.SelectedIndex);
				updateUIState(true);
			}
		}

		private void deleteTypeButton_Click(object sender, EventArgs e)
		{
			RemoveType(SelectedType);
			// The old index is read before the refresh, so the next type takes the selection.
			// Deleting the last row clamps to the new last one; deleting the only type leaves
			// none.
			RefreshTypes(typesListBox.SelectedIndex);
			updateUIState(true);
		}

		private void pictureButton_Click(object sender, EventArgs e)
		{
			if (pictureFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// pictureTextBox is read-only, so this dialog is the only way to set the path; the
				// full chosen file name is stored.
				SelectedType.PictureFilePath = pictureFileDialog.FileName;
				pictureTextBox.Text = pictureFileDialog.FileName;
				updateUIState(true);
			}
		}

		/// <summary>
		/// Edits the rule in RuleEditForm; false when the user cancels.
		/// </summary>
		private bool EditRule(Rule rule)
		{
			// The rule is changed in place on OK, so an edited existing rule needs no re-adding.
			// For a new rule no variable is found, and the dialog starts with null.
			RuleEditForm dlg = new RuleEditForm();
			dlg.StatisticsVariables = statisticsVariables;
			dlg.StatisticsVariable = GetStatisticsVariable(rule.Variable);
			dlg.Condition = rule.Condition;
			dlg.Value1 = rule.Value1;
			dlg.Value2 = rule.Value2;
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			// Needs the dialog to return a chosen variable on OK.
			rule.Variable = dlg.StatisticsVariable.Variable;
			rule.Condition = dlg.Condition;
			rule.Value1 = dlg.Value1;
			rule.Value2 = dlg.Value2;
			// Marks modified here, before Add Rule attaches the new rule to the type.
			updateUIState(true);
			return true;
		}

		private void addRuleButton_Click(object sender, EventArgs e)
		{
			Rule rule = new Rule();
			// The blank rule is attached only on OK, so a cancelled add leaves the type unchanged.
			if (EditRule(rule))
			{
				SelectedType.AddRule(rule);
				RefreshRules(rulesListBox.Items.Count);
			}
		}

		private void editRuleButton_Click(object sender, EventArgs e)
		{
			if (EditRule(SelectedRule))
			{
				RefreshRules(rulesListBox.SelectedIndex);
			}
		}

		private void deleteRuleButton_Click(object sender, EventArgs e)
		{
			SelectedType.RemoveRule(SelectedRule);
			// Same index again, so the next rule takes the selection, clamped as in RefreshRules.
			RefreshRules(rulesListBox.SelectedIndex);
			updateUIState(true);
		}

		/// <summary>
		/// The current settings are replaced only if the file reads.
		/// </summary>
		private bool Open(string path)
		{
			try
			{
				using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					// settings is replaced only after Deserialize returns, so a read error keeps
					// the earlier settings and filePath.
					settings = new XmlSerializer(settingsType).Deserialize(fs);
				}
				filePath = path;
				return true;
			}
			catch (Exception ex)
			{
				ShowMessage(Properties.Resources.message_error_invalidfileformat + "\n" + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// The XML is made in memory first, so a failed save leaves the file as it was. Without a
		/// file this is Save As.
		/// </summary>
		private bool Save()
		{
			if (filePath == null)
			{
				return SaveAs();
			}
			try
			{
				MemoryStream xml = new MemoryStream();
				new XmlSerializer(settingsType).Serialize(xml, settings);
				File.WriteAllBytes(filePath, xml.ToArray());
				// Also refreshes the title, which shows the new path after Save As.
				updateUIState(false);
				return true;
			}
			catch (Exception ex)
			{
				ShowMessage(Properties.Resources.message_error_fileserializationfailed + "\n" + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// On cancel or a failed save the earlier path stays.
		/// </summary>
		private bool SaveAs()
		{
			string originalFilePath = filePath;
			// Starts in the current file's folder, or the settings folder when there is none.
			saveFileDialog.InitialDirectory = filePath != null ? Path.GetDirectoryName(filePath) : settingsFolder;
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			// Save reads filePath, so it is set before the call and restored on failure. Because
			// filePath is set, Save does not loop back into SaveAs.
			filePath = saveFileDialog.FileName;
			if (!Save())
			{
				filePath = originalFilePath;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Asks to save unsaved changes; false when the user cancels or the save fails.
		/// </summary>
		private bool SaveChanges()
		{
			if (!isModify)
			{
				return true;
			}
			DialogResult dr = MessageBox.Show(Properties.Resources.message_confirmation_savechanges, messageBoxTitle,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// Yes goes on only if the save succeeds, and that save may itself open Save As and be
			// cancelled. No discards the changes; Cancel stops.
			return dr == DialogResult.No || (dr == DialogResult.Yes && Save());
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			if (SaveChanges())
			{
				// The modified flag is cleared too, since the settings just saved or discarded no
				// longer count.
				settings = Activator.CreateInstance(settingsType);
				filePath = null;
				RefreshTypes(0);
				updateUIState(false);
			}
		}

		private void openButton_Click(object sender, EventArgs e)
		{
			if (SaveChanges())
			{
				openFileDialog.InitialDirectory = filePath != null ? Path.GetDirectoryName(filePath) : settingsFolder;
				// A cancelled or failed open keeps the current settings and leaves the modified
				// flag as it was.
				if (openFileDialog.ShowDialog(this) == DialogResult.OK && Open(openFileDialog.FileName))
				{
					RefreshTypes(0);
					updateUIState(false);
				}
			}
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void saveAsButton_Click(object sender, EventArgs e)
		{
			SaveAs();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Closing runs for this Close, where the save prompt may keep the form open.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// OK, Cancel and the window's close button all ask to save changes; cancelling that
		/// keeps the dialog open.
		/// </summary>
		private void TypesForm_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = !SaveChanges();
		}
	}
}
