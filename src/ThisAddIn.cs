using System;
using System.Windows.Forms;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelAddin
{
	/// <summary>
	/// The add-in as Outlook loads it: Outlook hands it its Application and raises Startup.
	/// </summary>
	public class ThisAddIn : Microsoft.Office.Tools.AddIn
	{
		private static TravelTimeManager _ttm;

		internal static TravelTimeManager TTM { get { return _ttm; } }

		public Outlook.Application Application { get; private set; }

		public ThisAddIn(Outlook.Application application)
		{
			Log.CI();
			Application = application;
			this.Startup += new EventHandler(ThisAddIn_Startup);
		}

		private void ThisAddIn_Startup(object sender, EventArgs e)
		{
			Log.CI();
			_ttm = new TravelTimeManager(Application);
			if (Settings.Default.UpdateCheck)
				_ttm.UpdateCheck(_ShowUpdateAvailable);
		}

		/// <summary>
		/// The automatic check tells the user only of an available update.
		/// </summary>
		private void _ShowUpdateAvailable(update.jalsavik.com.VersionInfo vi)
		{
			Log.CI();
			if (vi != null && DialogResult.OK == MessageBox.Show("An update is available. Would you like to visit the website for more information now?", "Update available", MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
			{
				System.Diagnostics.Process.Start(vi.InfoURL);
			}
		}
	}
}
