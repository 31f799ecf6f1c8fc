/*
 * Drives the add-in as a user would, by choosing in the ribbon's combo boxes and saving, moving or
 * deleting the main item, then reads the calendar. Travel entries are told apart from the main
 * item by reference. They are read in the calendar's insertion order, which puts the before entry
 * first because MainAppointment.Save saves TravelBefore before TravelAfter.
 */
using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using TravelAddin.Shared;
using Xunit;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelAddin.Tests
{
	public class AppointmentTests : AddInTest
	{
		[Fact]
		public void TravelIsSavedBeforeAndAfterTheAppointment()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			AppointmentRibbon ribbon = _Open(item);
			_Choose(ribbon, "uxTravelBefore", "30 minutes");
			_Choose(ribbon, "uxTravelAfter", "15 minutes");
			item.Save();

			Outlook.AppointmentItem[] travel = _Calendar().Where(i => i != item).ToArray();
			Assert.Equal(2, travel.Length);
			// The before entry comes first because it is saved first.
			Outlook.AppointmentItem before = travel[0];
			Outlook.AppointmentItem after = travel[1];
			// The appointment runs 10:00 to 11:00, so 30 minutes before gives 09:30 to 10:00, and
			// 15 minutes after gives 11:00 to 11:15.
			Assert.Equal(item.Start.AddMinutes(-30), before.Start);
			Assert.Equal(item.Start, before.End);
			// No transport was chosen, so {1} formats as empty: "To {0} by {1}" gives "To Meeting
			// by ".
			Assert.Equal("To Meeting by ", before.Subject);
			Assert.Equal(" to Office", before.Location);
			Assert.Equal("Travel", before.Categories);
			Assert.Equal(item.End, after.Start);
			Assert.Equal(item.End.AddMinutes(15), after.End);
			Assert.Equal("From Meeting by ", after.Subject);
			Assert.Equal(" from Office", after.Location);
		}

		[Fact]
		public void TransportShowsInTheEntriesAndTheNoneLabelStoresNone()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			AppointmentRibbon ribbon = _Open(item);
			_Choose(ribbon, "uxTravelBefore", "30 minutes");
			_Choose(ribbon, "uxTravelAfter", "15 minutes");
			_Choose(ribbon, "uxTransportBefore", "Car");
			_Choose(ribbon, "uxTransportAfter", "Train");
			// Choosing "no transport" after "Train" is expected to store an empty transport again,
			// giving "From Meeting by ".
			_Choose(ribbon, "uxTransportAfter", "no transport");
			item.Save();

			Assert.Equal(new[] { "To Meeting by Car", "From Meeting by " }, _Calendar().Where(i => i != item).Select(i => i.Subject));
			// The first entry in the calendar is the before entry, so "{1} to {0}" gives "Car to
			// Office".
			Assert.Equal("Car to Office", _Calendar()[0].Location);
		}

		[Fact]
		public void ReopenedAppointmentShowsItsTravelAndTheLists()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			AppointmentRibbon ribbon = _Open(item);
			_Choose(ribbon, "uxTravelBefore", "30 minutes");
			_Choose(ribbon, "uxTransportBefore", "Car");
			item.Save();
			// Closing lets the next _Open create a new inspector, so NewInspector fires again and
			// the add-in reads the travel links back from the item's user properties.
			_outlook.Inspectors.Single().Close(Outlook.OlInspectorClose.olDiscard);

			ribbon = _Open(item);
			Assert.Equal("30 minutes", _Control<RibbonComboBox>(ribbon, "uxTravelBefore").Text);
			Assert.Equal("no travel", _Control<RibbonComboBox>(ribbon, "uxTravelAfter").Text);
			Assert.Equal("Car", _Control<RibbonComboBox>(ribbon, "uxTransportBefore").Text);
			// With no travel after, the transport box for it is expected to be hidden, while its
			// list is still filled.
			Assert.False(_Control<RibbonComboBox>(ribbon, "uxTransportAfter").Visible);
			Assert.Equal(new[] { "no travel", "15 minutes", "30 minutes" }, _Control<RibbonComboBox>(ribbon, "uxTravelAfter").Items.Select(i => i.Label));
			Assert.Equal(new[] { "no transport", "Car", "Train" }, _Control<RibbonComboBox>(ribbon, "uxTransportAfter").Items.Select(i => i.Label));
		}

		[Fact]
		public void MovingMovesTheEntriesAndTheNoneLabelRemovesOne()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			AppointmentRibbon ribbon = _Open(item);
			_Choose(ribbon, "uxTravelBefore", "30 minutes");
			_Choose(ribbon, "uxTravelAfter", "15 minutes");
			item.Save();
			item.Start = item.Start.AddDays(1);
			item.End = item.End.AddDays(1);
			// The second save is expected to move the existing entries, not add new ones, so the
			// calendar still holds exactly one before and one after entry.
			item.Save();

			// One day later the meeting runs 10:00 to 11:00, so the entries start at 09:30 and
			// 11:00 on that day.
			Assert.Equal(new[] { item.Start.AddMinutes(-30), item.End }, _Calendar().Where(i => i != item).Select(i => i.Start));
			_Choose(ribbon, "uxTravelAfter", "no travel");
			item.Save();
			// Only the before entry is left, and it ends when the meeting starts.
			Assert.Equal(item.Start, _Calendar().Single(i => i != item).End);
		}

		[Fact]
		public void DeletingTheAppointmentRemovesItsEntries()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			AppointmentRibbon ribbon = _Open(item);
			_Choose(ribbon, "uxTravelBefore", "30 minutes");
			_Choose(ribbon, "uxTravelAfter", "15 minutes");
			item.Save();
			item.Delete();

			// The main item and both travel entries are expected to be gone.
			Assert.Empty(_Calendar());
		}

		[Fact]
		public void InspectorWithoutAppointmentHidesTheGroup()
		{
			// TravelTimeManager wraps only inspectors whose CurrentItem is an AppointmentItem, so
			// this one has no wrapper and the group is expected to be hidden.
			AppointmentRibbon ribbon = _Open(new object());

			Assert.False(ribbon.Tabs[0].Groups[0].Visible);
			Assert.Null(ThisAddIn.TTM.FindOutlookInspector(_outlook.Inspectors.Single()));
		}

		[Fact]
		public void EntryGoneFromTheCalendarReadsAsNoTravel()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			_Choose(_Open(item), "uxTravelBefore", "30 minutes");
			item.Save();
			// The main item still holds this entry's EntryID; on reopening, GetItemFromID throws
			// COMException, which _FindTravel turns into no entry.
			_Calendar().Single(i => i != item).Delete();
			_outlook.Inspectors.Single().Close(Outlook.OlInspectorClose.olDiscard);

			Assert.Equal("no travel", _Control<RibbonComboBox>(_Open(item), "uxTravelBefore").Text);
		}

		[Fact]
		public void TypedTravelTimeKeepsItsDigitsAndTextWithoutDigitsIsNone()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			AppointmentRibbon ribbon = _Open(item);
			// "45 min" is expected to keep its digits as 45 minutes, and "abc", having none, to
			// mean no travel, so only one entry is saved.
			_Choose(ribbon, "uxTravelBefore", "45 min");
			_Choose(ribbon, "uxTravelAfter", "abc");
			item.Save();

			// 10:00 less 45 minutes gives 09:15.
			Assert.Equal(item.Start.AddMinutes(-45), _Calendar().Single(i => i != item).Start);
		}

		[Fact]
		public void CancelledWriteSavesNoTravel()
		{
			Outlook.AppointmentItem item = _NewAppointment();
			// The test expects the add-in to save no travel when the Write is cancelled, and a
			// cancelled Save stores nothing, so the calendar stays empty.
			item.Write += (ref bool cancel) => cancel = true;
			_Choose(_Open(item), "uxTravelBefore", "30 minutes");
			item.Save();

			Assert.Empty(_Calendar());
		}
	}
}
