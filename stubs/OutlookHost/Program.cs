// Stand-in for Outlook as the add-in's host: it hands the add-in an Outlook Application and raises Startup, runs a
// Windows Forms message loop, and turns typed commands into what a user does in Outlook's appointment window.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using TravelAddin;
using TravelAddin.Shared;
using update.jalsavik.com;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
	internal static class Program
	{
		private static Outlook.Application _outlook = new Outlook.Application();
		private static Outlook.AppointmentItem _item;
		private static AppointmentRibbon _ribbon;

		[STAThread]
		private static void Main()
		{
			ThisAddIn addIn = new ThisAddIn(_outlook);
			addIn.OnStartup();
			Control loop = new Control();
			IntPtr handle = loop.Handle;
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
					loop.Invoke(new Action(() => _Run(line.Trim())));
				loop.Invoke(new Action(Application.Exit));
			});
			reader.IsBackground = true;
			reader.Start();
			Application.Run();
			addIn.OnShutdown();
		}

		private static void _Run(string line)
		{
			string[] command = line.Split(new char[] { ' ' }, 2);
			string arg = command.Length > 1 ? command[1] : "";
			try
			{
				switch (command[0])
				{
					case "new":
						string[] fields = arg.Split(';');
						Outlook.AppointmentItem item = (Outlook.AppointmentItem)_outlook.CreateItem(Outlook.OlItemType.olAppointmentItem);
						item.Subject = fields[0];
						item.Location = fields[1];
						item.Start = _Date(fields[2]);
						item.End = item.Start.AddMinutes(int.Parse(fields[3]));
						_Open(item);
						break;
					case "open":
						_Open((Outlook.AppointmentItem)_Calendar()[int.Parse(arg) - 1]);
						break;
					case "choose":
						string[] choice = arg.Split(new char[] { ' ' }, 2);
						((RibbonComboBox)_Control(choice[0])).PerformChoose(choice.Length > 1 ? choice[1] : "");
						_PrintRibbon();
						break;
					case "click":
						((RibbonButton)_Control(arg)).PerformClick();
						break;
					case "move":
						TimeSpan length = _OpenItem().End - _item.Start;
						_item.Start = _Date(arg);
						_item.End = _item.Start + length;
						break;
					case "save":
						_OpenItem().Save();
						break;
					case "delete":
						// Here the item leaves the calendar but stays open with its ribbon,
						// whereas Outlook closes the window of an item deleted from it.
						_OpenItem().Delete();
						break;
					case "list":
						int n = 0;
						foreach (Outlook.AppointmentItem i in _Calendar())
							Console.WriteLine("{0}  {1:yyyy-MM-dd HH:mm} - {2:yyyy-MM-dd HH:mm}  {3} | {4} | {5}", ++n, i.Start, i.End, i.Subject, i.Location, i.Categories);
						break;
					case "release":
						string[] release = arg.Split(' ');
						UpdateService.Releases.Add(new VersionInfo { Version = new Version(release[0]).ToString(), InfoURL = release[1], Beta = release.Length > 2 && release[2] == "beta" });
						break;
					case "":
						break;
					default:
						Console.WriteLine("unknown command: " + command[0]);
						break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}

		private static DateTime _Date(string text)
		{
			return DateTime.ParseExact(text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
		}

		private static System.Collections.Generic.List<object> _Calendar()
		{
			return _outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items;
		}

		/// <summary>
		/// The appointment that is open.
		/// </summary>
		private static Outlook.AppointmentItem _OpenItem()
		{
			if (_item == null)
				throw new InvalidOperationException("no appointment is open");
			return _item;
		}

		/// <summary>
		/// Opens the item's window with the add-in's ribbon in it, as Outlook does.
		/// </summary>
		private static void _Open(Outlook.AppointmentItem item)
		{
			_item = item;
			// A fresh ribbon is loaded even when Inspectors.Add hands back the item's existing
			// window, whereas Outlook only brings that window to the front and keeps its ribbon.
			_ribbon = new AppointmentRibbon();
			_ribbon.PerformLoad(_outlook.Inspectors.Add(item), null);
			_PrintRibbon();
		}

		private static RibbonControl _Control(string name)
		{
			if (_ribbon == null)
				throw new InvalidOperationException("no appointment is open");
			RibbonControl control = _ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).FirstOrDefault(c => c.Name == name);
			if (control == null)
				throw new ArgumentException("no such control: " + name);
			return control;
		}

		/// <summary>
		/// The ribbon as a user sees it.
		/// </summary>
		private static void _PrintRibbon()
		{
			foreach (RibbonGroup group in _ribbon.Tabs.SelectMany(t => t.Groups))
			{
				Console.WriteLine("{0}: {1}", group.Label, group.Visible ? "shown" : "hidden");
				if (!group.Visible)
					continue;
				foreach (RibbonComboBox box in group.Items.OfType<RibbonComboBox>().Where(b => b.Visible))
					Console.WriteLine("  {0} ({1}): {2}  [{3}]", box.Name, box.Label, box.Text, String.Join(" | ", box.Items.Select(i => i.Label)));
			}
		}
	}
}
