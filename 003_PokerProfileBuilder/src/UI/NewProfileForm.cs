using System;
using System.Windows.Forms;
using PokerProfile.Data.HandGroups;

namespace PokerProfileBuilder.UI
{
	/// <summary>
	/// Asks the name of a new profile, as Save As does, and writes the new profile under it, so
	/// that it can then be loaded by name: the default settings and one default rule for each hand
	/// group of each street.
	/// </summary>
	public class NewProfileForm : SaveAsProfileForm
	{
    public NewProfileForm()
    {
      this.Name = "NewProfileForm";
      this.Text = "New Profile";
    }

    protected override void OnClosed(EventArgs e)
    {
      if(this.DialogResult == DialogResult.OK)
      {
        HandGroupsProvider handGroups = HandGroupsProvider.Instance;
        PokerProfile.ProfileController.Instance.SaveProfile(new PokerProfile.Data.Profile(handGroups.PreFlopHandGroups.Items.Count,
          handGroups.FlopHandGroups.Items.Count, handGroups.TurnHandGroups.Items.Count, handGroups.RiverHandGroups.Items.Count), this.ProfilePath);
      }
      base.OnClosed(e);
    }
	}
}
