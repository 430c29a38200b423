/*
 * Drives the Settings menu's editors and the preferences dialog on a DraveZaForm opened after the
 * config is reloaded and config.xml deleted. The auto-load, table type and player type editors
 * save files named SettingsTests in their folders, which teardown deletes before resetting the
 * config again. Modal forms, the file dialogs among them, are answered in the order they open by
 * the delegates passed to User.Answering, and private controls of TypesForm are reached through
 * reflection. Saved files are read back with XmlSerializer, and each editor is opened again to
 * check what it shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using NUnit.Framework;

namespace DraveZa.Tests
{
	/// <summary>
	/// The Settings menu's editors and preferences, used as a new user would while logged out.
	/// </summary>
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public class SettingsTests
	{
		/// <summary>
		/// Name of every file the tests save; teardown deletes files of this name with any
		/// extension in the three settings folders.
		/// </summary>
		private const string Saved = "SettingsTests";
		private DraveZaForm form;

		[SetUp]
		public void OpenDraveZa()
		{
			NewUser();
			form = new DraveZaForm();
			form.Show();
			Application.DoEvents();
		}

		[TearDown]
		public void CloseDraveZa()
		{
			form.Dispose();
			// Only files named Saved are deleted, so the Default files the tests copy and read
			// from are kept.
			foreach (string folder in new string[] { "AutoLoadSettings", "TableTypeSettings", "PlayerTypeSettings" })
			{
				foreach (string file in Directory.GetFiles(Path.Combine(User.Folder, folder), Saved + ".*"))
				{
					File.Delete(file);
				}
			}
			NewUser();
		}

		private static void NewUser()
		{
			// Both the loaded config and config.xml, in the parent folder of LocalUserAppDataPath,
			// are reset.
			Config.Reload();
			File.Delete(Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), "config.xml"));
		}

		private static T Field<T>(TypesForm editor, string field)
		{
			// GetField on TypesForm finds private fields declared on that class, so the same
			// helper reaches the controls of both the table type and the player type editors.
			return (T)typeof(TypesForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
		}

		private static void Click(TypesForm editor, string button)
		{
			Field<Button>(editor, button).PerformClick();
		}

		/// <summary>
		/// Answers Mono's file dialog: the path as the file name, then Save or Open.
		/// </summary>
		private static System.Action<Form> FileDialog(string path)
		{
			return delegate(Form dialog)
			{
				Button button = null;
				foreach (Control control in dialog.Controls)
				{
					// The exact type check skips controls of classes derived from ComboBox; the
					// button is clicked only after the loop, so the name is set whichever control
					// comes first.
					if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
					{
						control.Text = path;
					}
					if (control is Button && (control.Text == "Save" || control.Text == "Open"))
					{
						button = (Button)control;
					}
				}
				button.PerformClick();
			};
		}

		/// <summary>
		/// Adds a type with one rule, chosen in RuleEditForm, to the editor; the answer to the rule
		/// editor comes after it.
		/// </summary>
		private static void AddTypeWithRule(TypesForm editor, string name)
		{
			Field<TextBox>(editor, "nameTextBox").Text = name;
			Click(editor, "addTypeButton");
			Click(editor, "addRuleButton");
		}

		private static void ChooseRule(Form ruleEditor)
		{
			Assert.That(ruleEditor, Is.InstanceOf<RuleEditForm>());
			// Index 1 of the parameters is read back from the file as VoluntarilyPutMoneyIntoPot;
			// with Greater and 40 the rule shows as "Voluntarily put money into pot % Greater 40".
			User.Get<ComboBox>(ruleEditor, "parametersComboBox").SelectedIndex = 1;
			User.Get<ComboBox>(ruleEditor, "conditionsComboBox").SelectedValue = ConditionType.Greater;
			User.Get<NumericUpDown>(ruleEditor, "firstValueNumericUpDown").Value = 40;
			User.Click(ruleEditor, "okButton");
		}

		/// <summary>
		/// The editor opened again from its menu item: its types and the first type's rules.
		/// </summary>
		private string ShownAgain(string menuItem)
		{
			string shown = null;
			User.Answering(delegate { User.Click(form, menuItem); },
				delegate(Form editor)
				{
					ListBox types = Field<ListBox>((TypesForm)editor, "typesListBox");
					// Selecting the first type fills the rules list with its rules before it is
					// read.
					types.SelectedIndex = 0;
					// The result reads "types: rules", each list joined with commas, as in "Loose:
					// Voluntarily put money into pot % Greater 40".
					shown = string.Join(",", types.Items.Cast<string>()) + ": " + string.Join(",", Field<ListBox>((TypesForm)editor, "rulesListBox").Items.Cast<string>());
					editor.Close();
				});
			return shown;
		}

		private static T Read<T>(string file)
		{
			using (FileStream stream = File.OpenRead(file))
			{
				// Deserializes the whole file as T and closes it afterwards.
				return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
			}
		}

		[Test]
		public void AutoLoadProfileSettingsSavedAsBecomeTheDefaultAndAreShownAgain()
		{
			string file = Path.Combine(User.Folder, "AutoLoadSettings", Saved + ".autload");
			User.Answering(delegate { User.Click(form, "autoLoadProfileSettingsToolStripMenuItem"); },
				delegate(Form editor)
				{
					Assert.That(User.Get<DataTable>(editor, "rowsDataTable").Rows.Count, Is.EqualTo(9));
					DataGrid grid = User.Get<DataGrid>(editor, "settingsDataGrid");
					// Making row 3, column 0 the current cell shows the profile combo box over it,
					// holding that row's profile Default.
					grid.CurrentCell = new DataGridCell(3, 0);
					ComboBox profile = User.Get<ComboBox>(editor, "profileComboBox");
					Assert.That(profile.Visible, Is.True);
					Assert.That(profile.SelectedItem, Is.EqualTo("Default"));
					// Index 0 is the empty choice, which the saved file holds as a single empty
					// string for row 3.
					profile.SelectedIndex = 0;
					// Edit Table Types opens the table types editor on Default.tbltypes, and Save
					// As opens the file dialog; the two delegates below answer them in that order,
					// before OK closes the editor.
					User.Click(editor, "editTableTypesButton");
					User.Click(editor, "saveAsButton");
					User.Click(editor, "okButton");
				},
				delegate(Form tableTypes)
				{
					Assert.That(((TableTypesForm)tableTypes).FilePath, Is.EqualTo(Path.Combine(User.Folder, "TableTypeSettings", "Default.tbltypes")));
					tableTypes.Close();
				},
				FileDialog(file));
			// Saving under a new name makes it the default auto-load settings.
			Assert.That(Config.Instance.DefaultAutoLoadProfileSettings, Is.EqualTo(Saved));
			Assert.That(Read<AutoLoadProfileSettings>(file).Settings[3], Is.EqualTo(new string[] { "" }));
			User.Answering(delegate { User.Click(form, "autoLoadProfileSettingsToolStripMenuItem"); },
				delegate(Form editor)
				{
					// Reopened, the editor loads the default Saved file: row 3 empty, row 4 still
					// Default.
					Assert.That(User.Get<DataTable>(editor, "settingsDataTable").Rows[3][0], Is.EqualTo(""));
					Assert.That(User.Get<DataTable>(editor, "settingsDataTable").Rows[4][0], Is.EqualTo("Default"));
					// Default.autload uses the same table types file: the grid shows its cells.
					User.Click(editor, "openButton");
					Assert.That(User.Get<DataTable>(editor, "settingsDataTable").Rows[3][0], Is.EqualTo("Default"));
					editor.Close();
				},
				FileDialog(Path.Combine(User.Folder, "AutoLoadSettings", "Default.autload")));
		}

		[Test]
		public void AutoLoadProfileSettingsWhoseTableTypesFileIsGoneStillOpen()
		{
			string file = Path.Combine(User.Folder, "AutoLoadSettings", Saved + ".autload");
			// A copy of Default.autload whose table type settings name Gone, for which no file
			// exists, made the default.
			File.WriteAllText(file, File.ReadAllText(Path.Combine(User.Folder, "AutoLoadSettings", "Default.autload")).Replace("<TableTypeSettings>Default<", "<TableTypeSettings>Gone<"));
			Config.Instance.DefaultAutoLoadProfileSettings = Saved;
			User.Answering(delegate { User.Click(form, "autoLoadProfileSettingsToolStripMenuItem"); },
				delegate(Form editor)
				{
					// The table types choice is left unselected, yet the grid still fills, with
					// Default in row 0.
					Assert.That(User.Get<ComboBox>(editor, "tableTypesSettingsComboBox").SelectedIndex, Is.EqualTo(-1));
					Assert.That(User.Get<DataTable>(editor, "settingsDataTable").Rows[0][0], Is.EqualTo("Default"));
					editor.Close();
				});
		}

		[Test]
		public void TableTypeWithARuleSavedAsIsInTheFileAndShownAgain()
		{
			string file = Path.Combine(User.Folder, "TableTypeSettings", Saved + ".tbltypes");
			User.Answering(delegate { User.Click(form, "tableTypeSettingsToolStripMenuItem"); },
				delegate(Form editor)
				{
					AddTypeWithRule((TypesForm)editor, "Loose");
					Click((TypesForm)editor, "saveAsButton");
					Click((TypesForm)editor, "okButton");
				},
				ChooseRule,
				FileDialog(file));
			// Save As of table types also makes the new file the default table type settings.
			Assert.That(Config.Instance.DefaultTableTypeSettings, Is.EqualTo(Saved));
			Rule rule = Read<TableTypesSettings>(file).GetTypeByName("Loose").Rules[0];
			Assert.That(new object[] { rule.Variable, rule.Condition, rule.Value1 }, Is.EqualTo(new object[] { "VoluntarilyPutMoneyIntoPot", ConditionType.Greater, 40 }));
			Assert.That(ShownAgain("tableTypeSettingsToolStripMenuItem"), Is.EqualTo("Loose: Voluntarily put money into pot % Greater 40"));
		}

		[Test]
		public void PlayerTypeWithARuleSavedIsInTheFileAndShownAgain()
		{
			string file = Path.Combine(User.Folder, "PlayerTypeSettings", Saved + ".plrtypes");
			// The player type settings start as a copy of Default.plrtypes made the default, so
			// the editor opens on that file and Save writes it with no file dialog to answer.
			File.Copy(Path.Combine(User.Folder, "PlayerTypeSettings", "Default.plrtypes"), file);
			Config.Instance.DefaultPlayerTypeSettings = Saved;
			User.Answering(delegate { User.Click(form, "playerTypeSettingsToolStripMenuItem"); },
				delegate(Form editor)
				{
					Assert.That(((TypesForm)editor).FilePath, Is.EqualTo(file));
					AddTypeWithRule((TypesForm)editor, "Maniac");
					Click((TypesForm)editor, "saveButton");
					Click((TypesForm)editor, "okButton");
				},
				ChooseRule);
			// The new type's first rule is read back from the file with the values ChooseRule set.
			Rule rule = Read<PlayerTypesSettings>(file).GetTypeByName("Maniac").Rules[0];
			Assert.That(new object[] { rule.Variable, rule.Condition, rule.Value1 }, Is.EqualTo(new object[] { "VoluntarilyPutMoneyIntoPot", ConditionType.Greater, 40 }));
			Assert.That(ShownAgain("playerTypeSettingsToolStripMenuItem"), Is.EqualTo("Maniac: Voluntarily put money into pot % Greater 40"));
		}

		[Test]
		public void TypeNamesEmptyOrTakenAreRefusedWithTheirMessages()
		{
			List<string> types = null;
			User.Answering(delegate { User.Click(form, "tableTypeSettingsToolStripMenuItem"); },
				delegate(Form editor)
				{
					TextBox name = Field<TextBox>((TypesForm)editor, "nameTextBox");
					// A name of one space is refused with "Invalid name!", a second "Loose" with
					// "This type exists already"; only Loose and Tight reach the list.
					name.Text = " ";
					Click((TypesForm)editor, "addTypeButton");
					name.Text = "Loose";
					Click((TypesForm)editor, "addTypeButton");
					Click((TypesForm)editor, "addTypeButton");
					name.Text = "Tight";
					Click((TypesForm)editor, "addTypeButton");
					types = Field<ListBox>((TypesForm)editor, "typesListBox").Items.Cast<string>().ToList();
					// Cancel after changes asks whether to save them; the answer No closes without
					// saving.
					Click((TypesForm)editor, "cancelButton");
				},
				delegate(Form box) { Assert.That(User.Text(box), Is.EqualTo("Invalid name!")); box.Close(); },
				delegate(Form box) { Assert.That(User.Text(box), Is.EqualTo("This type exists already")); box.Close(); },
				delegate(Form box) { Assert.That(User.Text(box), Is.EqualTo("Save the changes?")); box.DialogResult = DialogResult.No; });
			Assert.That(types, Is.EqualTo(new string[] { "Loose", "Tight" }));
		}

		/// <summary>
		/// Each category of the preferences: a general option, a sound played, the hand-history
		/// folder of one poker client; OK writes config.xml, and DraveZa started again shows them.
		/// </summary>
		[Test]
		public void PreferencesChangedWithOkAreInTheConfigAfterARestart()
		{
			string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			List<string> clients = null;
			User.Answering(delegate { User.Click(form, "preferencesToolStripMenuItem"); },
				delegate(Form preferences)
				{
					// Auto-connect is turned off; category 1 holds the play sound button, category
					// 2 the poker clients and their hand-history folders.
					User.Get<CheckBox>(preferences, "autoConnectCheckBox").Checked = false;
					User.Get<ListBox>(preferences, "categoriesListBox").SelectedIndex = 1;
					Assert.That(User.Get<Button>(preferences, "playSoundButton").Enabled, Is.True);
					User.Click(preferences, "playSoundButton");
					User.Get<ListBox>(preferences, "categoriesListBox").SelectedIndex = 2;
					ListBox pokerClients = User.Get<ListBox>(preferences, "pokerClientsListBox");
					clients = pokerClients.Items.Cast<object>().Select(client => client.ToString()).ToList();
					pokerClients.SelectedIndex = 1;
					// Browse opens a folder dialog, answered below by choosing the Personal node
					// under the first root.
					User.Click(preferences, "browseHandHistoryFolderButton");
					User.Click(preferences, "okButton");
				},
				delegate(Form folders)
				{
					TreeView tree = folders.Controls.OfType<TreeView>().Single();
					// Single throws unless exactly one child node of the first root is named
					// Personal.
					tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Personal");
					folders.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
				});
			Assert.That(clients, Is.EqualTo(new string[] { "PartyPoker", "PokerStars", "Full Tilt Poker", "Noble Poker", "Titan Poker" }));
			// The form is disposed, the config reloaded and a new form opened, as on a restart, so
			// the preferences are read back from config.xml.
			form.Dispose();
			Config.Reload();
			form = new DraveZaForm();
			form.Show();
			bool autoConnect = true;
			string folder = null;
			User.Answering(delegate { User.Click(form, "preferencesToolStripMenuItem"); },
				delegate(Form preferences)
				{
					autoConnect = User.Get<CheckBox>(preferences, "autoConnectCheckBox").Checked;
					// Client 1 is selected again so the folder box shows that client's folder,
					// which must be the Personal folder.
					User.Get<ListBox>(preferences, "pokerClientsListBox").SelectedIndex = 1;
					folder = User.Get<TextBox>(preferences, "handHistoryFolderPathTextBox").Text;
					preferences.Close();
				});
			Assert.That(autoConnect, Is.False);
			Assert.That(folder, Is.EqualTo(personal));
		}

		[Test]
		public void PreferencesListAPokerClientThatTheFeedServerDoesNotServeByItsId()
		{
			// Hand-history settings for client id 3 alone; the list shows the served clients and
			// then this one under its number, "3".
			HandHistorySettings unserved = new HandHistorySettings();
			unserved.PokerClientId = 3;
			Config.Instance.HandHistorySettings = new HandHistorySettings[] { unserved };
			List<string> clients = null;
			User.Answering(delegate { User.Click(form, "preferencesToolStripMenuItem"); },
				delegate(Form preferences)
				{
					clients = User.Get<ListBox>(preferences, "pokerClientsListBox").Items.Cast<object>().Select(client => client.ToString()).ToList();
					preferences.Close();
				});
			Assert.That(clients, Is.EqualTo(new string[] { "PartyPoker", "PokerStars", "Full Tilt Poker", "Noble Poker", "Titan Poker", "3" }));
		}
	}
}
