namespace TravelAddin.Shared
{
    partial class AppointmentRibbon : Microsoft.Office.Tools.Ribbon.OfficeRibbon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox uxTransportBefore;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox uxTransportAfter;
        private Microsoft.Office.Tools.Ribbon.RibbonButton uxOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonTab uxTravelRibbon;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup uxTravelTimeGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox uxTravelBefore;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox uxTravelAfter;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppointmentRibbon));
            this.uxTravelRibbon = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.uxTravelTimeGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.uxTravelBefore = new Microsoft.Office.Tools.Ribbon.RibbonComboBox();
            this.uxTravelAfter = new Microsoft.Office.Tools.Ribbon.RibbonComboBox();
            this.uxOptions = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.uxTransportBefore = new Microsoft.Office.Tools.Ribbon.RibbonComboBox();
            this.uxTransportAfter = new Microsoft.Office.Tools.Ribbon.RibbonComboBox();
            this.uxTravelRibbon.SuspendLayout();
            this.uxTravelTimeGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxTravelRibbon
            // 
            this.uxTravelRibbon.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.uxTravelRibbon.ControlId.OfficeId = "TabAppointment";
            this.uxTravelRibbon.Groups.Add(this.uxTravelTimeGroup);
            resources.ApplyResources(this.uxTravelRibbon, "uxTravelRibbon");
            this.uxTravelRibbon.Name = "uxTravelRibbon";
            this.uxTravelRibbon.Tag = null;
            // 
            // uxTravelTimeGroup
            // 
            this.uxTravelTimeGroup.Items.Add(this.uxTravelBefore);
            this.uxTravelTimeGroup.Items.Add(this.uxTravelAfter);
            this.uxTravelTimeGroup.Items.Add(this.uxOptions);
            this.uxTravelTimeGroup.Items.Add(this.uxTransportBefore);
            this.uxTravelTimeGroup.Items.Add(this.uxTransportAfter);
            resources.ApplyResources(this.uxTravelTimeGroup, "uxTravelTimeGroup");
            this.uxTravelTimeGroup.Name = "uxTravelTimeGroup";
            this.uxTravelTimeGroup.Position = Microsoft.Office.Tools.Ribbon.RibbonPosition.AfterOfficeId("GroupShow");
            this.uxTravelTimeGroup.Tag = null;
            // 
            // uxTravelBefore
            // 
            resources.ApplyResources(this.uxTravelBefore, "uxTravelBefore");
            this.uxTravelBefore.Name = "uxTravelBefore";
            this.uxTravelBefore.ShowImage = true;
            this.uxTravelBefore.Tag = null;
            this.uxTravelBefore.Text = null;
            this.uxTravelBefore.TextChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.uxTravelBefore_TextChanged);
            // 
            // uxTravelAfter
            // 
            resources.ApplyResources(this.uxTravelAfter, "uxTravelAfter");
            this.uxTravelAfter.Name = "uxTravelAfter";
            this.uxTravelAfter.ShowImage = true;
            this.uxTravelAfter.Tag = null;
            this.uxTravelAfter.Text = null;
            this.uxTravelAfter.TextChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.uxTravelAfter_TextChanged);
            // 
            // uxOptions
            // 
            resources.ApplyResources(this.uxOptions, "uxOptions");
            this.uxOptions.Image = null;
            this.uxOptions.Name = "uxOptions";
            this.uxOptions.Tag = null;
            this.uxOptions.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.uxOptions_Click);
            // 
            // uxTransportBefore
            // 
            resources.ApplyResources(this.uxTransportBefore, "uxTransportBefore");
            this.uxTransportBefore.Image = null;
            this.uxTransportBefore.Name = "uxTransportBefore";
            this.uxTransportBefore.Tag = null;
            this.uxTransportBefore.Text = null;
            this.uxTransportBefore.TextChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.uxTransportBefore_TextChanged);
            // 
            // uxTransportAfter
            // 
            resources.ApplyResources(this.uxTransportAfter, "uxTransportAfter");
            this.uxTransportAfter.Image = null;
            this.uxTransportAfter.Name = "uxTransportAfter";
            this.uxTransportAfter.Tag = null;
            this.uxTransportAfter.Text = null;
            this.uxTransportAfter.TextChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.uxTransportAfter_TextChanged);
            // 
            // AppointmentRibbon
            // 
            this.Name = "AppointmentRibbon";
            this.RibbonType = "Microsoft.Outlook.Appointment";
            this.Tabs.Add(this.uxTravelRibbon);
            this.Tag = null;
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.AppointmentRibbon_Load);
            this.uxTravelRibbon.ResumeLayout(false);
            this.uxTravelRibbon.PerformLayout();
            this.uxTravelTimeGroup.ResumeLayout(false);
            this.uxTravelTimeGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
