using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using TravelAddin;
using TravelAddin.Shared;
using Xunit;

using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TravelAddin.Tests
{
	public class AppointmentTests
	{
		private Outlook.Application _outlook = new Outlook.Application();

		public AppointmentTests()
		{
			Settings.Default.TravelTimes = "0;15;30";
			Settings.Default.Transport = "0;Car;Train";
			Settings.Default.TravelBeforeSubjectFormat = "To {0} by {1}";
			Settings.Default.TravelAfterSubjectFormat = "From {0} by {1}";
			Settings.Default.TravelBeforeLocationFormat = "{1} to {0}";
			Settings.Default.TravelAfterLocationFormat = "{1} from {0}";
			Settings.Default.Categories = "Travel";
			new ThisAddIn(_outlook).OnStartup();
		}

		private Outlook.AppointmentItem _NewAppointment()
		{
			Outlook.AppointmentItem item = (Outlook.AppointmentItem)_outlook.CreateItem(Outlook.OlItemType.olAppointmentItem);
			item.Subject = "Meeting";
			item.Location = "Office";
			item.Start = new DateTime(2026, 12, 14, 10, 0, 0);
			item.End = item.Start.AddHours(1);
			return item;
		}

		private AppointmentRibbon _Open(object item)
		{
			AppointmentRibbon ribbon = new AppointmentRibbon();
			ribbon.PerformLoad(_outlook.Inspectors.Add(item), null);
			return ribbon;
		}

		private static RibbonComboBox _Combo(AppointmentRibbon ribbon, string name)
		{
			return (RibbonComboBox)ribbon.Tabs[0].Groups[0].Items.Single(c => c.Name == name);
		}

		private Outlook.AppointmentItem[] _Calendar()
		{
			return _outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items.Cast<Outlook.AppointmentItem>().ToArray();
		}

		[Fact]
		public void TravelBeforeIsSavedBeforeTheAppointment()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			AppointmentRibbon ribbon = _Open(item);
			_Combo(ribbon, "uxTravelBefore").PerformChoose("30 minutes");
			_Combo(ribbon, "uxTransportBefore").PerformChoose("Car");
			item.Save();

			Outlook.AppointmentItem travel = _Calendar().Single(i => i != item);
			Assert.Equal(item.Start, travel.End);
			Assert.Equal(item.Start.AddMinutes(-30), travel.Start);
			Assert.Equal("To Meeting by Car", travel.Subject);
			Assert.Equal("Car to Office", travel.Location);
			Assert.Equal("Travel", travel.Categories);
		}
	}
}
