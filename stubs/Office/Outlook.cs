// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which Outlook alone provides: only the
// members the add-in and its host call, in Outlook's names. It keeps one calendar in memory: Save() raises Write
// and, unless cancelled, stores the item under a new EntryID; Delete() raises BeforeDelete and, unless cancelled,
// removes it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlItemType { olAppointmentItem = 1 }
	public enum OlUserPropertyType { olText = 1 }
	public enum OlDefaultFolders { olFolderCalendar = 9 }
	public enum OlInspectorClose { olDiscard = 1 }

	public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
	public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);
	public delegate void ItemEvents_10_BeforeDeleteEventHandler(object Item, ref bool Cancel);

	public class Application
	{
		private readonly Inspectors _inspectors = new Inspectors();
		private readonly NameSpace _session = new NameSpace();

		public Inspectors Inspectors { get { return _inspectors; } }
		public NameSpace Session { get { return _session; } }

		/// <summary>
		/// ItemType is ignored and an AppointmentItem comes back for every type, unlike Outlook,
		/// which creates an item of the type asked for.
		/// </summary>
		public object CreateItem(OlItemType ItemType)
		{
			return new AppointmentItem(_session);
		}
	}

	public class Inspectors : List<Inspector>
	{
		public event InspectorsEvents_NewInspectorEventHandler NewInspector;

		/// <summary>
		/// Opens an inspector on the item; an item already open keeps its inspector, as Outlook brings that window
		/// to the front.
		/// </summary>
		public Inspector Add(object Item)
		{
			Inspector inspector = Find(i => i.CurrentItem == Item);
			if (inspector != null)
				return inspector;
			inspector = new Inspector(this, Item);
			base.Add(inspector);
			if (NewInspector != null)
				NewInspector(inspector);
			return inspector;
		}
	}

	public class Inspector
	{
		private readonly Inspectors _inspectors;

		public object CurrentItem { get; private set; }

		internal Inspector(Inspectors inspectors, object item)
		{
			_inspectors = inspectors;
			CurrentItem = item;
		}

		/// <summary>
		/// SaveMode is ignored and the window only leaves the Inspectors list; in Outlook,
		/// olDiscard also drops the item's unsaved changes, which here stay on the item object.
		/// </summary>
		public void Close(OlInspectorClose SaveMode)
		{
			_inspectors.Remove(this);
		}
	}

	public class NameSpace
	{
		private readonly MAPIFolder _calendar = new MAPIFolder();

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			return _calendar;
		}

		public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
		{
			object item = _calendar.Items.Find(i => ((AppointmentItem)i).EntryID == EntryIDItem);
			if (item == null)
				throw new COMException("The item could not be found.");
			return item;
		}
	}

	public class MAPIFolder
	{
		public readonly List<object> Items = new List<object>();
	}

	public class AppointmentItem
	{
		private readonly NameSpace _session;
		private readonly UserProperties _userProperties = new UserProperties();

		public string Subject { get; set; }
		public string Location { get; set; }
		public DateTime Start { get; set; }
		public DateTime End { get; set; }
		public string Categories { get; set; }
		public string EntryID { get; private set; }
		public UserProperties UserProperties { get { return _userProperties; } }

		public event ItemEvents_10_WriteEventHandler Write;
		public event ItemEvents_10_BeforeDeleteEventHandler BeforeDelete;

		internal AppointmentItem(NameSpace session)
		{
			_session = session;
		}

		public void Save()
		{
			bool cancel = false;
			if (Write != null)
				Write(ref cancel);
			if (cancel)
				return;
			List<object> calendar = _session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items;
			if (!calendar.Contains(this))
				calendar.Add(this);
			if (EntryID == null)
				EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
		}

		/// <summary>
		/// The item is only taken out of the calendar list, whereas Outlook's Delete moves it to
		/// Deleted Items.
		/// </summary>
		public void Delete()
		{
			bool cancel = false;
			if (BeforeDelete != null)
				BeforeDelete(this, ref cancel);
			if (!cancel)
				_session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Remove(this);
		}
	}

	public class UserProperties : List<UserProperty>
	{
		public UserProperty Find(string Name)
		{
			return Find(p => p.Name == Name);
		}

		public UserProperty Add(string Name, OlUserPropertyType Type)
		{
			UserProperty property = new UserProperty(Name);
			base.Add(property);
			return property;
		}
	}

	public class UserProperty
	{
		public string Name { get; private set; }
		public object Value { get; set; }

		internal UserProperty(string name)
		{
			Name = name;
		}
	}
}
