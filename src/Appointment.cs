namespace TravelAddin
{
	using Outlook = Microsoft.Office.Interop.Outlook;
	
	/// <summary>
	/// Holds an Outlook appointment item together with its TravelTimeManager.
	/// </summary>
	internal class Appointment
	{
		protected TravelTimeManager _ttm;
		protected Outlook.AppointmentItem _outlApp;

		public Outlook.AppointmentItem OutlookAppointment { get { return _outlApp; } }

		public Appointment(TravelTimeManager ttm, Outlook.AppointmentItem outlAppointment)
		{
			Log.CI();
			_ttm = ttm;
			_outlApp = outlAppointment;
		}
	
		/// <summary>
		/// Stores a text in the item's user property of that name, adding the property when it is missing.
		/// </summary>
		protected static void _SetUserProperty(Outlook.AppointmentItem item, string name, string value)
		{
			Log.CI();
			Outlook.UserProperty property = item.UserProperties.Find(name) ?? item.UserProperties.Add(name, Outlook.OlUserPropertyType.olText);
			property.Value = value;
		}
	
		/// <summary>
		/// Drops the reference to the Outlook COM item on finalization.
		/// </summary>
		~Appointment()
		{
			Log.CI();
			_outlApp = null;
		}
	}
}
