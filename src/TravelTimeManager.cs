using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelAddin
{
	/// <summary>
	/// Wraps each appointment window that Outlook opens, and holds the trial, the licence and the update check.
	/// </summary>
	internal class TravelTimeManager
	{
		private const int TrialDays = 30;

		private Outlook.Application _app;
		private List<WrappedInspector> _inspectors = new List<WrappedInspector>();

		public Outlook.Application Application { get { return _app; } }
		public ResourceManager Loc { get { return Properties.Resources.ResourceManager; } }
		public bool IsLicensed { get { return LicenseKeyValid(Settings.Default.LicenseKey); } }

		public TravelTimeManager(Outlook.Application app)
		{
			Log.CI();
			_app = app;
			// The trial counts from the first start.
			if (Settings.Default.InstallDate == DateTime.MinValue)
			{
				Settings.Default.InstallDate = DateTime.Now;
				Settings.Default.Save();
			}
			_app.Inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(_Inspectors_NewInspector);
		}

		private void _Inspectors_NewInspector(Outlook.Inspector inspector)
		{
			Log.CI();
			if (inspector.CurrentItem is Outlook.AppointmentItem)
				_inspectors.Add(new WrappedInspector(this, inspector));
		}

		public WrappedInspector FindOutlookInspector(Outlook.Inspector inspector)
		{
			Log.CI();
			return _inspectors.Find(w => w.OutlookInspector == inspector);
		}

		public bool LicenseKeyValid(string key)
		{
			Log.CI();
			return new update.jalsavik.com.LicenseService().IsValid(key);
		}

		/// <summary>
		/// True when the add-in is not licensed and the trial is over.
		/// </summary>
		public bool NagIfTrialExpired()
		{
			Log.CI();
			return !IsLicensed && DateTime.Now > Settings.Default.InstallDate.AddDays(TrialDays);
		}

		/// <summary>
		/// Calls back with the newest release above this add-in's version, or with null when there is none.
		/// </summary>
		public void UpdateCheck(Action<update.jalsavik.com.VersionInfo> callback)
		{
			Log.CI();
			string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			callback(new update.jalsavik.com.UpdateService().GetNewerVersion(version, !Settings.Default.UpdateCheckStableOnly));
		}
	}
}
