/*
 * Opens a new DraveZaForm before each test on a reloaded config and disposes it after, then checks
 * the logged-out start: the login panel, refused logins, the trial licence dialog, the disabled
 * Log Out item, the About box and the menu items that start a browser page or the profile builder.
 * Modal forms are answered by delegates passed to User.Answering, and the processes started are
 * read back with User.Started.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace DraveZa.Tests
{
	/// <summary>
	/// DraveZa started and used as a new user would, behind its licence check.
	/// </summary>
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public class DraveZaFormTests
	{
		private DraveZaForm form;

		[SetUp]
		public void OpenDraveZa()
		{
			// Config is reloaded before the form is built and reads it.
			Config.Reload();
			form = new DraveZaForm();
			form.Show();
			// DoEvents lets the form's load and first paint run before the test reads its
			// controls.
			Application.DoEvents();
		}

		[TearDown]
		public void CloseDraveZa()
		{
			form.Dispose();
			// User.Started is also called after each test, its result dropped.
			User.Started();
		}

		[Test]
		public void StartShowsTheLoginPanel()
		{
			Assert.That(User.Get<Panel>(form, "loginPanel").Visible, Is.True);
			Assert.That(User.Get<Panel>(form, "contentPanel").Visible, Is.False);
		}

		[Test]
		public void LogInWithoutUserIdMarksTheField()
		{
			User.Get<TextBox>(form, "passwordTextBox").Text = "secret";
			User.Click(form, "loginButton");
			// With a password but no user id, the error is set on the user id box.
			Assert.That(User.Get<ErrorProvider>(form, "errorProvider").GetError(User.Get<TextBox>(form, "userIdTextBox")), Is.EqualTo("Enter your user id"));
		}

		[Test]
		public void LogInIsRefusedAsExpiredAndOpensTheRenewalPage()
		{
			User.Get<TextBox>(form, "userIdTextBox").Text = "alice";
			User.Get<TextBox>(form, "passwordTextBox").Text = "secret";
			// An expired licence shows a message box; after it closes, the renewal page is started
			// through User.Browser and the login panel stays visible.
			User.Answering(delegate { User.Click(form, "loginButton"); },
				delegate(Form box) { Assert.That(User.Text(box), Is.EqualTo("Your license has expired")); box.Close(); });
			Assert.That(User.Started(), Is.EqualTo(new string[] { Path.Combine(User.Browser, "http://www.oddsvendor.example/buynow/index.html") }));
			Assert.That(User.Get<Panel>(form, "loginPanel").Visible, Is.True);
		}

		[Test]
		public void TrialLicenseAsksAValidEmailAndIsRefused()
		{
			User.Answering(delegate { User.Click(form, "getTrialLicenseButton"); },
				delegate(Form dialog)
				{
					Button ok = (Button)dialog.Controls["okButton"];
					// The first OK, with the email box empty, only sets the error; the second,
					// with a valid address, goes on to the message box answered next.
					ok.PerformClick();
					Assert.That(User.Get<ErrorProvider>(dialog, "errorProvider").GetError(dialog.Controls["emailTextBox"]), Is.EqualTo("Enter your valid e-mail"));
					dialog.Controls["emailTextBox"].Text = "alice@example.org";
					ok.PerformClick();
				},
				delegate(Form box) { Assert.That(User.Text(box), Is.EqualTo("Your trial license expires in {0} days")); box.Close(); });
		}

		[Test]
		public void LogOutIsDisabledWhileLoggedOut()
		{
			ToolStripMenuItem file = User.Get<ToolStripMenuItem>(form, "fileToolStripMenuItem");
			// The File menu is opened before the item is read and closed after.
			file.ShowDropDown();
			Assert.That(User.Get<ToolStripMenuItem>(form, "logoutToolStripMenuItem").Enabled, Is.False);
			file.HideDropDown();
		}

		[Test]
		public void AboutOpensTheAboutBox()
		{
			User.Answering(delegate { User.Click(form, "aboutDraveZaToolStripMenuItem"); },
				delegate(Form about) { Assert.That(about, Is.InstanceOf<AboutDraveZaForm>()); about.Close(); });
		}

		[Test]
		public void HelpItemsOpenTheirPages()
		{
			User.Click(form, "helpTopicsToolStripMenuItem");
			User.Click(form, "requestAFeatureToolStripMenuItem");
			User.Click(form, "fAQToolStripMenuItem");
			string pages = Path.Combine(User.Browser, "http://www.oddsvendor.example/");
			// EquivalentTo ignores the order in which the three pages were started.
			Assert.That(User.Started(), Is.EquivalentTo(new string[] { pages + "Manual/gstarted.html", pages + "support/submit_product_feature.html", pages + "support/faq.html" }));
		}

		[Test]
		public void GameProfileSettingsStartsTheProfileBuilder()
		{
			User.Click(form, "gameProfileSettingsToolStripMenuItem");
			Assert.That(User.Started(), Is.EqualTo(new string[] { Path.Combine(User.Folder, "PokerProfileBuilder.exe") }));
		}
	}
}
