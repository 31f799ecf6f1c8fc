/*
 * Wraps one Outlook inspector whose current item must be an appointment, and owns the
 * MainAppointment built from it. It hooks the item's Write and BeforeDelete events so that the
 * travel appointments follow the main one.
 */
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelAddin
{
	internal class WrappedInspector
	{
		private TravelTimeManager _ttm;
		private Outlook.Inspector _outlInspector;
		private MainAppointment _app;

		public Outlook.Inspector OutlookInspector { get { return _outlInspector; } }
		public MainAppointment Appointment { get { return _app; } }

		public WrappedInspector(TravelTimeManager ttm, Outlook.Inspector inspector)
		{
			Log.CI();
			_ttm = ttm;
			_outlInspector = inspector;
			// The cast throws if the inspector shows anything other than an appointment.
			Outlook.AppointmentItem item = (Outlook.AppointmentItem)inspector.CurrentItem;
			_app = new MainAppointment(ttm, item);
			item.Write += new Outlook.ItemEvents_10_WriteEventHandler(WrappedInspector_Write);
			item.BeforeDelete += new Outlook.ItemEvents_10_BeforeDeleteEventHandler(WrappedInspector_BeforeDelete);
		}

		private void WrappedInspector_BeforeDelete(object Item, ref bool Cancel)
		{
			Log.CI();
			Log.Debug("Main appointment is getting deleted, setting all travel appointments to 0 to ensure their deletion");
			// Setting both durations to 0 happens before Outlook deletes the main item.
			_app.TravelBefore.Duration = 0;
			_app.TravelAfter.Duration = 0;
		}

		private void WrappedInspector_Write(ref bool Cancel)
		{
			Log.CI();
			// Saves only when no earlier handler has cancelled the write.
			if (!Cancel)
				_app.Save();
		}
	}
}
