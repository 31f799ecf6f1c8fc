using System.Runtime.InteropServices;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelAddin
{
	/// <summary>
	/// The appointment open in an inspector and its two travel entries, linked through the EntryIDs that its
	/// user properties hold.
	/// </summary>
	internal class MainAppointment : Appointment
	{
		private const string TravelBeforeProperty = "TravelBefore";
		private const string TravelAfterProperty = "TravelAfter";

		private TravelAppointment _travelBefore;
		private TravelAppointment _travelAfter;

		public TravelAppointment TravelBefore { get { return _travelBefore; } }
		public TravelAppointment TravelAfter { get { return _travelAfter; } }

		public MainAppointment(TravelTimeManager ttm, Outlook.AppointmentItem outlAppointment)
			: base(ttm, outlAppointment)
		{
			Log.CI();
			_travelBefore = new TravelAppointment(ttm, _FindTravel(TravelBeforeProperty), true);
			_travelAfter = new TravelAppointment(ttm, _FindTravel(TravelAfterProperty), false);
		}

		/// <summary>
		/// The linked travel entry, or null when there is none or it is gone from the calendar.
		/// </summary>
		private Outlook.AppointmentItem _FindTravel(string property)
		{
			Log.CI();
			Outlook.UserProperty link = _outlApp.UserProperties.Find(property);
			if (link == null || (string)link.Value == "")
				return null;
			try
			{
				return (Outlook.AppointmentItem)_ttm.Application.Session.GetItemFromID((string)link.Value);
			}
			catch (COMException)
			{
				Log.Debug("Travel appointment " + link.Value + " is gone");
				return null;
			}
		}

		/// <summary>
		/// Saves the travel entries and stores their links; the main item is being written by Outlook itself.
		/// </summary>
		public void Save()
		{
			Log.CI();
			_SaveTravel(_travelBefore, TravelBeforeProperty);
			_SaveTravel(_travelAfter, TravelAfterProperty);
		}

		private void _SaveTravel(TravelAppointment travel, string property)
		{
			Log.CI();
			travel.Save(_outlApp);
			_SetUserProperty(_outlApp, property, travel.OutlookAppointment == null ? "" : travel.OutlookAppointment.EntryID);
		}
	}
}
