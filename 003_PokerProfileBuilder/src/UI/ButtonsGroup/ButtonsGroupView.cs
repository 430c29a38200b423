using System;
using System.Windows.Forms;
using PokerProfileBuilder.Config.ButtonsGroup;

namespace PokerProfileBuilder.UI.ButtonsGroup
{
	/// <summary>
	/// The preflop quick-fill buttons of buttons.xml. A click hands the button's rule on through
	/// FillButtonClick; Edit... on a button's context menu edits the button and saves the file.
	/// </summary>
	public class ButtonsGroupView : System.Windows.Forms.FlowLayoutPanel
	{
		public event FillButtonClickEventHandler FillButtonClick;

		private ButtonsGroupSettings settings;

		public ButtonsGroupView()
		{
			UpdateView();
		}

		/// <summary>
		/// Reads buttons.xml again and makes a button for each preflop button setting.
		/// </summary>
		private void UpdateView()
		{
			settings = ButtonsGroupSettingsFileAdapter.Instance.Settings;
			Controls.Clear();
			foreach (ButtonSettings buttonSettings in settings.PreflopButtonSetSettings.Items)
			{
				Button button = new Button();
				button.AutoSize = true;
				button.Text = buttonSettings.ButtonName;
				button.Tag = buttonSettings;
				button.Click += new EventHandler(button_Click);
				MenuItem menuItemEdit = new MenuItem("Edit...", new EventHandler(menuItemEdit_Click));
				menuItemEdit.Tag = buttonSettings;
				button.ContextMenu = new ContextMenu(new MenuItem[] { menuItemEdit });
				Controls.Add(button);
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			if (FillButtonClick != null)
			{
				FillButtonClick(this, new FillButtonClickEventArgs(((ButtonSettings)((Control)sender).Tag).ActionRule));
			}
		}

		private void menuItemEdit_Click(object sender, EventArgs e)
		{
			ButtonSettings buttonSettings = (ButtonSettings)((MenuItem)sender).Tag;
			using (EditButtonForm editButtonForm = new EditButtonForm(buttonSettings, settings.PreflopButtonSetSettings))
			{
				if (editButtonForm.ShowDialog(this) == DialogResult.OK)
				{
					ButtonsGroupSettingsFileAdapter.Instance.Settings = settings;
				}
			}
			// Reading the file again drops the edits of a cancelled dialog.
			UpdateView();
		}
	}
}
