/*
 * Adds travel-time controls to the appointment ribbon and keeps them in step with the open
 * appointment. On load, the drop-down lists are built from the semicolon lists in Settings and
 * rebuilt whenever Settings is saved. The WrappedInspector for this window is then found and its
 * MainAppointment's before and after durations and transport texts are shown. The TextChanged
 * handlers parse what the user picks or types and write it back to that MainAppointment. A
 * duration of 0 and a transport of "" appear as localized "none" labels, and the handlers map
 * those labels back.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using System.Text.RegularExpressions;

namespace TravelAddin.Shared
{
	public partial class AppointmentRibbon
	{
		private WrappedInspector _inspector = null;
		private Office.IRibbonUI _ribbonUi = null;

		public AppointmentRibbon()
		{
			InitializeComponent();
		}

		private void AppointmentRibbon_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
		{
			// Stored before anything else so it is set even if a later step throws.
			_ribbonUi = e.RibbonUI;
			Log.CI();
			_CreateFromSettings();
			_inspector = ThisAddIn.TTM.FindOutlookInspector(this.Context as Outlook.Inspector);
			// No wrapper means there is no appointment to edit, so the whole group is hidden
			// rather than left with controls whose handlers would need _inspector.
			if (_inspector == null)
			{
				uxTravelTimeGroup.Visible = false;
			}
			else
			{
				int t_before = _inspector.Appointment.TravelBefore.Duration;
				uxTravelBefore.Text = (t_before <= 0 ? ThisAddIn.TTM.Loc.GetString("TravelNone") : String.Format(ThisAddIn.TTM.Loc.GetString("TravelMinutes"), t_before));
				int t_after = _inspector.Appointment.TravelAfter.Duration;
				uxTravelAfter.Text = (t_after <= 0 ? ThisAddIn.TTM.Loc.GetString("TravelNone") : String.Format(ThisAddIn.TTM.Loc.GetString("TravelMinutes"), t_after));
				string transport = _inspector.Appointment.TravelBefore.Transport;
				uxTransportBefore.Text = (transport == "" ? ThisAddIn.TTM.Loc.GetString("TravelTransportNone") : transport);
				transport = _inspector.Appointment.TravelAfter.Transport;
				uxTransportAfter.Text = (transport == "" ? ThisAddIn.TTM.Loc.GetString("TravelTransportNone") : transport);
				// The before-transport box shows when either leg has travel, and the
				// after-transport box only when the after leg has travel; the TextChanged handlers
				// repeat the same rule.
				uxTransportBefore.Visible = t_before > 0 || t_after > 0;
				uxTransportAfter.Visible = t_after > 0;
			}
			// Subscribed on every load, so a saved options change rebuilds the lists of each
			// ribbon loaded so far.
			Settings.Default.SettingsSaving += Default_SettingsSaving;
		}

		private void Default_SettingsSaving(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_CreateFromSettings();
		}

		private void _CreateFromSettings()
		{
			string s = Settings.Default.TravelTimes;
			_CreateDropDownItems(uxTravelBefore, s, ThisAddIn.TTM.Loc.GetString("TravelMinutes"), ThisAddIn.TTM.Loc.GetString("TravelNone"));
			_CreateDropDownItems(uxTravelAfter, s, ThisAddIn.TTM.Loc.GetString("TravelMinutes"), ThisAddIn.TTM.Loc.GetString("TravelNone"));

			s = Settings.Default.Transport;
			_CreateDropDownItems(uxTransportBefore, s, "{0}", ThisAddIn.TTM.Loc.GetString("TravelTransportNone"));
			_CreateDropDownItems(uxTransportAfter, s, "{0}", ThisAddIn.TTM.Loc.GetString("TravelTransportNone"));
		}

		private void _CreateDropDownItems(Microsoft.Office.Tools.Ribbon.RibbonComboBox cmbBox, string texts, string formatstring, string text0)
		{
			Log.CI();
			// Cleared first so a rebuild after saving does not duplicate entries.
			cmbBox.Items.Clear();
			foreach (string s in texts.Split(';'))
			{
				// Blank pieces are skipped, so "0;15;;30;" gives three items: text0, then
				// formatstring applied to "15" and to "30".
				if (s.Trim() != "")
				{
					Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
					// Exact match, so " 0" is formatted like any other value instead of becoming
					// text0.
					if (s == "0")
						item.Label = text0;
					else
						item.Label = String.Format(formatstring, s);
					cmbBox.Items.Add(item);
				}
			}
		}

		private void uxTravelBefore_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			Log.CI();
			// A label with no digits, such as the "none" label, parses to 0, which clears the
			// before leg.
			_inspector.Appointment.TravelBefore.Duration = _GetMinutes(uxTravelBefore.Text);
			uxTransportBefore.Visible = _inspector.Appointment.TravelBefore.Duration > 0 || _inspector.Appointment.TravelAfter.Duration > 0;

			// Only the before-duration handler makes this check; the after handler does not.
			if (ThisAddIn.TTM.NagIfTrialExpired())
			{
				OptionsForm.ShowForm(false);
			}
		}

		private void uxTravelAfter_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			Log.CI();
			_inspector.Appointment.TravelAfter.Duration = _GetMinutes(uxTravelAfter.Text);
			uxTransportAfter.Visible = _inspector.Appointment.TravelAfter.Duration > 0;
			uxTransportBefore.Visible = _inspector.Appointment.TravelBefore.Duration > 0 || _inspector.Appointment.TravelAfter.Duration > 0;
		}

		/// <summary>
		/// Keeps only the digits, so "45 min" gives 45; text without digits leaves an empty string,
		/// which Convert rejects with FormatException, and too many digits give OverflowException; both give 0.
		/// </summary>
		private int _GetMinutes(string s)
		{
			Log.CI();
			try {
				return Convert.ToInt32(Regex.Replace(s, "[^0-9]", ""));
			} catch (Exception ex) when (ex is FormatException || ex is OverflowException) {
				return 0;
			}
		}

		private void uxOptions_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			Log.CI();
			OptionsForm.ShowForm(true);
		}

		private void uxTransportBefore_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			Log.CI();
			// Inverse of the Load mapping: the "none" label is stored as "", and any other text is
			// stored as typed.
			_inspector.Appointment.TravelBefore.Transport = uxTransportBefore.Text == ThisAddIn.TTM.Loc.GetString("TravelTransportNone") ? "" : uxTransportBefore.Text;
		}

		private void uxTransportAfter_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			Log.CI();
			_inspector.Appointment.TravelAfter.Transport = uxTransportAfter.Text == ThisAddIn.TTM.Loc.GetString("TravelTransportNone") ? "" : uxTransportAfter.Text;
		}
	}

	internal class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection
	{
		internal AppointmentRibbon AppointmentRibbon
		{
			// Returns this add-in's AppointmentRibbon instance from the collection.
			get { return GetRibbon<AppointmentRibbon>(); }
		}

		public ThisRibbonCollection()
		{
		}
	}
}
