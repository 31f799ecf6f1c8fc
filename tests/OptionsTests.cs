/*
 * Tests for the options dialog, the update check and the trial, which reach the dialog through the
 * ribbon's options button, OptionsForm.ShowForm or a choice made after the trial is over. They
 * edit controls by name and then check Settings.Default, the ribbon's lists or the dialog's
 * panels. Tests that change shared settings or the static release list set them back, because
 * every test shares them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using TravelAddin.Shared;
using update.jalsavik.com;
using Xunit;

namespace TravelAddin.Tests
{
	public class OptionsTests : AddInTest
	{
		[Fact]
		public void OptionsButtonOpensTheDialogAndClosingSavesTheOptions()
		{
			AppointmentRibbon ribbon = _Open(_NewAppointment());
			_Control<RibbonButton>(ribbon, "uxOptions").PerformClick();
			OptionsForm form = _OpenForm();

			Assert.Equal("0;15;30", _Control<TextBox>(form, "uxDurations").Text);
			Assert.Equal("To {0} by {1}", _Control<TextBox>(form, "uxTravelBeforeSubjectFormat").Text);
			Assert.Equal(278, _Control<Panel>(form, "uxOptionsP").Height);
			// The dialog's height is expected to be the licence panel's height, plus the options
			// panel's 278, plus 35.
			Assert.Equal(_Control<Panel>(form, "uxUnlicP").Height + 278 + 35, form.Height);
			_Control<TextBox>(form, "uxDurations").Text = "0;45";
			_Control<TextBox>(form, "uxCategory").Text = "Road";
			_Control<TextBox>(form, "uxTravelAfterLocationFormat").Text = "{0} by {1}";
			form.Close();

			Assert.Equal("Road", Settings.Default.Categories);
			Assert.Equal("{0} by {1}", Settings.Default.TravelAfterLocationFormat);
			// After closing, the durations "0;45" are expected to rebuild the open ribbon's lists
			// as "no travel" and "45 minutes".
			Assert.Equal(new[] { "no travel", "45 minutes" }, _Control<RibbonComboBox>(ribbon, "uxTravelBefore").Items.Select(i => i.Label));
		}

		[Fact]
		public void LeavingTheListsCleansThem()
		{
			OptionsForm.ShowForm(true);
			OptionsForm form = _OpenForm();
			// Cleaning is expected to drop "abc" and "-5" and put 0 first, so "15;abc;-5;30"
			// becomes "0;15;30" and "Car;0;Train" becomes "0;Car;Train".
			_Control<TextBox>(form, "uxDurations").Text = "15;abc;-5;30";
			_Control<TextBox>(form, "uxTransporters").Text = "Car;0;Train";
			// ValidateChildren raises each box's Validating, as leaving the boxes would.
			form.ValidateChildren();

			Assert.Equal("0;15;30", _Control<TextBox>(form, "uxDurations").Text);
			Assert.Equal("0;Car;Train", _Control<TextBox>(form, "uxTransporters").Text);
		}

		[Fact]
		public void UpdateCheckBoxesSaveAtOnce()
		{
			OptionsForm.ShowForm(true);
			_Control<CheckBox>(_OpenForm(), "uxAutoCheck").Checked = true;
			_Control<CheckBox>(_OpenForm(), "uxBeta").Checked = true;
			// Reload rereads the stored settings, so values read here prove the boxes saved at
			// once and not when the dialog closes.
			Settings.Default.Reload();
			bool updateCheck = Settings.Default.UpdateCheck;
			bool stableOnly = Settings.Default.UpdateCheckStableOnly;
			// Unticking again leaves automatic checks off for later tests.
			_Control<CheckBox>(_OpenForm(), "uxAutoCheck").Checked = false;
			_Control<CheckBox>(_OpenForm(), "uxBeta").Checked = false;

			Assert.True(updateCheck);
			Assert.False(stableOnly);
			Assert.False(Settings.Default.UpdateCheck);
		}

		[Fact]
		public void UpdateCheckFindsTheNewestReleaseAndBetaOnlyWhenTicked()
		{
			VersionInfo found = null;
			UpdateService.Releases.Clear();
			UpdateService.Releases.Add(new VersionInfo { Version = "0.9.0.0", InfoURL = "http://localhost/old" });
			ThisAddIn.TTM.UpdateCheck(vi => found = vi);
			Assert.Null(found);

			UpdateService.Releases.Add(new VersionInfo { Version = "9.0.0.0", InfoURL = "http://localhost/9" });
			UpdateService.Releases.Add(new VersionInfo { Version = "9.1.0.0", InfoURL = "http://localhost/beta", Beta = true });
			ThisAddIn.TTM.UpdateCheck(vi => found = vi);
			Assert.Equal("http://localhost/9", found.InfoURL);

			Settings.Default.UpdateCheckStableOnly = false;
			ThisAddIn.TTM.UpdateCheck(vi => found = vi);
			// The setting and the releases are put back before the assertion, so a failure cannot
			// leave them to later tests.
			Settings.Default.UpdateCheckStableOnly = true;
			UpdateService.Releases.Clear();
			Assert.Equal("9.1.0.0", found.Version);
		}

		[Fact]
		public void TrialOverOpensTheLicencePanelWhichRefusesKeys()
		{
			AppointmentRibbon ribbon = _Open(_NewAppointment());
			_Control<RibbonComboBox>(ribbon, "uxTravelBefore").PerformChoose("15 minutes");
			// Within the trial, a choice is expected to open no dialog.
			Assert.Null(_OpenForm());

			DateTime installDate = Settings.Default.InstallDate;
			// 31 days ago is past the 30 trial days, and the licence service refuses every key, so
			// NagIfTrialExpired gives true for the next choice.
			Settings.Default.InstallDate = DateTime.Now.AddDays(-31);
			_Control<RibbonComboBox>(ribbon, "uxTravelBefore").PerformChoose("30 minutes");
			Settings.Default.InstallDate = installDate;
			OptionsForm form = _OpenForm();
			string licenseKey = Settings.Default.LicenseKey;
			_Control<TextBox>(form, "uxLicKeyNew").Text = "ABCD-EFGH";

			Assert.True(_Control<Panel>(form, "uxUnlicP").Visible);
			Assert.False(_Control<Panel>(form, "uxLicP").Visible);
			Assert.Equal(35, _Control<Panel>(form, "uxOptionsP").Height);
			// Typing a key is expected to leave the stored LicenseKey as it was.
			Assert.Equal(licenseKey, Settings.Default.LicenseKey);
		}
	}
}
