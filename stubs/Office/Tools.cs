// Stand-in for the Office and VSTO runtime that Outlook loads an add-in with (Microsoft.Office.Core and
// Microsoft.Office.Tools): only the members the add-in calls. As in Office, setting a control's Text from code
// raises no event; the host raises the events of a user's choice or click through PerformChoose and PerformClick,
// and loads a ribbon through PerformLoad.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.Office.Core
{
	public interface IRibbonUI
	{
	}
}

namespace Microsoft.Office.Tools
{
	public class AddIn
	{
		public event EventHandler Startup;
		public event EventHandler Shutdown;

		/// <summary>
		/// Raised by the host once the add-in is loaded.
		/// </summary>
		public void OnStartup()
		{
			if (Startup != null)
				Startup(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised by the host when it closes.
		/// </summary>
		public void OnShutdown()
		{
			if (Shutdown != null)
				Shutdown(this, EventArgs.Empty);
		}
	}
}

namespace Microsoft.Office.Tools.Ribbon
{
	public enum RibbonControlIdType { Custom, Office }

	public class RibbonControlId
	{
		public RibbonControlIdType ControlIdType { get; set; }
		public string OfficeId { get; set; }
	}

	public class RibbonPosition
	{
		public string OfficeId { get; private set; }

		public static RibbonPosition AfterOfficeId(string officeId)
		{
			return new RibbonPosition { OfficeId = officeId };
		}
	}

	public class RibbonUIEventArgs : EventArgs
	{
		public Microsoft.Office.Core.IRibbonUI RibbonUI { get; private set; }

		public RibbonUIEventArgs(Microsoft.Office.Core.IRibbonUI ribbonUI)
		{
			RibbonUI = ribbonUI;
		}
	}

	public class RibbonControlEventArgs : EventArgs
	{
	}

	public class RibbonComponent : Component
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public object Tag { get; set; }
		public bool Visible { get; set; } = true;

		public void SuspendLayout()
		{
		}

		public void ResumeLayout(bool performLayout)
		{
		}

		public void PerformLayout()
		{
		}
	}

	public class OfficeRibbon : RibbonComponent
	{
		public object Context { get; private set; }
		public string RibbonType { get; set; }
		public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
		public event EventHandler<RibbonUIEventArgs> Load;

		/// <summary>
		/// Shows the ribbon in the window given as context, as the host does when it opens one.
		/// </summary>
		public void PerformLoad(object context, Microsoft.Office.Core.IRibbonUI ribbonUI)
		{
			Context = context;
			if (Load != null)
				Load(this, new RibbonUIEventArgs(ribbonUI));
		}
	}

	public class RibbonTab : RibbonComponent
	{
		public RibbonControlId ControlId { get; } = new RibbonControlId();
		public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
	}

	public class RibbonGroup : RibbonComponent
	{
		public RibbonPosition Position { get; set; }
		public List<RibbonControl> Items { get; } = new List<RibbonControl>();
	}

	public class RibbonControl : RibbonComponent
	{
		public System.Drawing.Image Image { get; set; }
		public bool ShowImage { get; set; }
	}

	public class RibbonButton : RibbonControl
	{
		public event EventHandler<RibbonControlEventArgs> Click;

		/// <summary>
		/// The user's click.
		/// </summary>
		public void PerformClick()
		{
			if (Click != null)
				Click(this, new RibbonControlEventArgs());
		}
	}

	public class RibbonDropDownItem
	{
		public string Label { get; set; }
	}

	public class RibbonComboBox : RibbonControl
	{
		public string Text { get; set; }
		public List<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
		public event EventHandler<RibbonControlEventArgs> TextChanged;

		/// <summary>
		/// The user's choice from the drop-down, or text typed into the box.
		/// </summary>
		public void PerformChoose(string text)
		{
			Text = text;
			if (TextChanged != null)
				TextChanged(this, new RibbonControlEventArgs());
		}
	}

	public class RibbonReadOnlyCollection : Collection<OfficeRibbon>
	{
		protected T GetRibbon<T>() where T : OfficeRibbon
		{
			return this.OfType<T>().FirstOrDefault();
		}
	}
}
