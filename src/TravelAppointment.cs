using System;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelAddin
{
	/// <summary>
	/// One travel entry before or after a main appointment. Its Outlook item is null while the entry does not
	/// exist in the calendar.
	/// </summary>
	internal class TravelAppointment : Appointment
	{
		private const string TransportProperty = "Transport";

		private bool _before;
		private int _duration;
		private string _transport = "";

		public TravelAppointment(TravelTimeManager ttm, Outlook.AppointmentItem outlAppointment, bool before)
			: base(ttm, outlAppointment)
		{
			Log.CI();
			_before = before;
			if (outlAppointment != null)
			{
				_duration = (int)(outlAppointment.End - outlAppointment.Start).TotalMinutes;
				Outlook.UserProperty transport = outlAppointment.UserProperties.Find(TransportProperty);
				if (transport != null)
					_transport = (string)transport.Value;
			}
		}

		/// <summary>
		/// Minutes of travel. Zero or less deletes the entry from the calendar at once.
		/// </summary>
		public int Duration
		{
			get { return _duration; }
			set
			{
				Log.CI();
				_duration = value;
				if (_duration <= 0 && _outlApp != null)
				{
					_outlApp.Delete();
					_outlApp = null;
				}
			}
		}

		public string Transport
		{
			get { return _transport; }
			set { _transport = value; }
		}

		/// <summary>
		/// Creates, updates or moves the entry beside the main appointment, when it has a duration.
		/// </summary>
		public void Save(Outlook.AppointmentItem main)
		{
			Log.CI();
			if (_duration <= 0)
				return;
			if (_outlApp == null)
				_outlApp = (Outlook.AppointmentItem)_ttm.Application.CreateItem(Outlook.OlItemType.olAppointmentItem);
			_outlApp.Start = _before ? main.Start.AddMinutes(-_duration) : main.End;
			_outlApp.End = _outlApp.Start.AddMinutes(_duration);
			_outlApp.Subject = String.Format(_before ? Settings.Default.TravelBeforeSubjectFormat : Settings.Default.TravelAfterSubjectFormat, main.Subject, _transport);
			_outlApp.Location = String.Format(_before ? Settings.Default.TravelBeforeLocationFormat : Settings.Default.TravelAfterLocationFormat, main.Location, _transport);
			_outlApp.Categories = Settings.Default.Categories;
			_SetUserProperty(_outlApp, TransportProperty, _transport);
			_outlApp.Save();
		}
	}
}
