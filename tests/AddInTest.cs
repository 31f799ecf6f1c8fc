/*
 * Base for the xUnit tests: each test gets a new Outlook object model from the stubs and a started
 * add-in, with the travel lists and text formats set to known values. Settings.Default and
 * ThisAddIn's static TTM are shared by every test, so the assembly attribute runs the tests one at
 * a time. The helpers open an item with the ribbon loaded on it, find ribbon or form controls by
 * name, read the calendar in insertion order and find the open options dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using TravelAddin.Shared;
using Xunit;

using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TravelAddin.Tests
{
	/// <summary>
	/// Starts the add-in in a stand-in Outlook, as Outlook does, with known options.
	/// </summary>
	public abstract class AddInTest : IDisposable
	{
		protected Outlook.Application _outlook = new Outlook.Application();

		protected AddInTest()
		{
			// The lists are semicolon-separated minutes and names; the tests expect "0;15;30" to
			// show as "no travel", "15 minutes" and "30 minutes", and the transport "0" to show as
			// "no transport".
			Settings.Default.TravelTimes = "0;15;30";
			Settings.Default.Transport = "0;Car;Train";
			// In the formats, {0} takes the main appointment's subject or location and {1} the
			// transport, as TravelAppointment.Save passes them.
			Settings.Default.TravelBeforeSubjectFormat = "To {0} by {1}";
			Settings.Default.TravelAfterSubjectFormat = "From {0} by {1}";
			Settings.Default.TravelBeforeLocationFormat = "{1} to {0}";
			Settings.Default.TravelAfterLocationFormat = "{1} from {0}";
			Settings.Default.Categories = "Travel";
			new ThisAddIn(_outlook).OnStartup();
		}

		public void Dispose()
		{
			// The forms are copied first because closing a form removes it from OpenForms, which
			// would break the enumeration.
			foreach (Form form in Application.OpenForms.OfType<OptionsForm>().ToArray())
				form.Close();
		}

		protected Outlook.AppointmentItem _NewAppointment()
		{
			Outlook.AppointmentItem item = (Outlook.AppointmentItem)_outlook.CreateItem(Outlook.OlItemType.olAppointmentItem);
			item.Subject = "Meeting";
			item.Location = "Office";
			item.Start = new DateTime(2026, 12, 14, 10, 0, 0);
			item.End = item.Start.AddHours(1);
			return item;
		}

		/// <summary>
		/// Opens the item in an inspector and loads the ribbon on it.
		/// </summary>
		protected AppointmentRibbon _Open(object item)
		{
			AppointmentRibbon ribbon = new AppointmentRibbon();
			// Inspectors.Add runs first and raises NewInspector, so the add-in has wrapped the
			// inspector by the time the ribbon's Load receives it as the context.
			ribbon.PerformLoad(_outlook.Inspectors.Add(item), null);
			return ribbon;
		}

		protected static T _Control<T>(AppointmentRibbon ribbon, string name) where T : RibbonControl
		{
			// Only the first tab's first group is searched; Single throws when the name is missing
			// or found twice.
			return (T)ribbon.Tabs[0].Groups[0].Items.Single(c => c.Name == name);
		}

		protected static void _Choose(AppointmentRibbon ribbon, string name, string text)
		{
			_Control<RibbonComboBox>(ribbon, name).PerformChoose(text);
		}

		protected Outlook.AppointmentItem[] _Calendar()
		{
			return _outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items.Cast<Outlook.AppointmentItem>().ToArray();
		}

		protected static OptionsForm _OpenForm()
		{
			// Null when no dialog is open; SingleOrDefault throws when two are, which Dispose
			// prevents by closing them after each test.
			return Application.OpenForms.OfType<OptionsForm>().SingleOrDefault();
		}

		protected static T _Control<T>(Form form, string name) where T : Control
		{
			// Searching all children finds boxes nested inside panels.
			return (T)form.Controls.Find(name, true).Single();
		}
	}
}
