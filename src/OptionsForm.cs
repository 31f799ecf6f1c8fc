/*
 * An options dialog for an Outlook add-in, laid out from form resources and filled from the
 * add-in's user settings when it is built. The constructor collapses the options panel, and the
 * show-options button or the constructor flag expands it; each change calls _Check, which swaps
 * the licensed and unlicensed panels and resizes the form to fit. The two checkboxes and a valid
 * license key are saved as soon as they change. The text boxes are written back to settings and
 * saved when the form closes, after their Validating handlers have normalised the duration and
 * transport lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelAddin
{
    public class OptionsForm : Form
    {
        #region fields
        /// <summary>
        /// Panel shown while the add-in is not licensed; it holds the license key entry box and the
        /// website link.
        /// </summary>
        private Panel uxUnlicP;
        private TextBox uxLicKeyNew;
        private Label label3;
        private LinkLabel uxWebsite;
        private Label label1;
        private Label uxUnlicL;
        /// <summary>
        /// Panel holding the editable options; its height is set in code to collapse or expand it.
        /// </summary>
        private Panel uxOptionsP;
        private Button uxShowOptions;
        private TextBox uxCategory;
        private TextBox uxTransporters;
        private TextBox uxDurations;
        private Label label8;
        private Label label7;
        private Label label6;
        private LinkLabel uxUpdateCheck;
        private CheckBox uxAutoCheck;
        private LinkLabel uxEmail;
        private Label uxOptionsL;
        private Label label5;
        /// <summary>
        /// Panel shown once the add-in is licensed.
        /// </summary>
        private Panel uxLicP;
        private Label label2;
        private Label uxLicToL;
        private TextBox uxTravelBeforeSubjectFormat;
        private Label label4;
        private TextBox uxTravelAfterLocationFormat;
        private TextBox uxTravelAfterSubjectFormat;
        private TextBox uxTravelBeforeLocationFormat;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label12;
        private CheckBox uxBeta;
        #endregion fields

        /// <summary>
        /// Text, sizes and positions come from the form's resource file through ApplyResources, so
        /// layout changes belong there. The event hookups here are the only link between the
        /// controls and the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.uxUnlicP = new System.Windows.Forms.Panel();
            this.uxLicKeyNew = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uxWebsite = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.uxUnlicL = new System.Windows.Forms.Label();
            this.uxOptionsP = new System.Windows.Forms.Panel();
            this.uxShowOptions = new System.Windows.Forms.Button();
            this.uxTravelAfterLocationFormat = new System.Windows.Forms.TextBox();
            this.uxTravelAfterSubjectFormat = new System.Windows.Forms.TextBox();
            this.uxTravelBeforeLocationFormat = new System.Windows.Forms.TextBox();
            this.uxTravelBeforeSubjectFormat = new System.Windows.Forms.TextBox();
            this.uxCategory = new System.Windows.Forms.TextBox();
            this.uxTransporters = new System.Windows.Forms.TextBox();
            this.uxDurations = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.uxUpdateCheck = new System.Windows.Forms.LinkLabel();
            this.uxBeta = new System.Windows.Forms.CheckBox();
            this.uxAutoCheck = new System.Windows.Forms.CheckBox();
            this.uxEmail = new System.Windows.Forms.LinkLabel();
            this.uxOptionsL = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.uxLicP = new System.Windows.Forms.Panel();
            this.uxLicToL = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uxUnlicP.SuspendLayout();
            this.uxOptionsP.SuspendLayout();
            this.uxLicP.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxUnlicP
            // 
            this.uxUnlicP.Controls.Add(this.uxLicKeyNew);
            this.uxUnlicP.Controls.Add(this.label3);
            this.uxUnlicP.Controls.Add(this.uxWebsite);
            this.uxUnlicP.Controls.Add(this.label1);
            this.uxUnlicP.Controls.Add(this.uxUnlicL);
            resources.ApplyResources(this.uxUnlicP, "uxUnlicP");
            this.uxUnlicP.Name = "uxUnlicP";
            // 
            // uxLicKeyNew
            // 
            resources.ApplyResources(this.uxLicKeyNew, "uxLicKeyNew");
            this.uxLicKeyNew.Name = "uxLicKeyNew";
            this.uxLicKeyNew.TextChanged += new System.EventHandler(this.uxLicKeyNew_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // uxWebsite
            // 
            resources.ApplyResources(this.uxWebsite, "uxWebsite");
            this.uxWebsite.Name = "uxWebsite";
            this.uxWebsite.TabStop = true;
            this.uxWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxWebsite_LinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // uxUnlicL
            // 
            resources.ApplyResources(this.uxUnlicL, "uxUnlicL");
            this.uxUnlicL.Name = "uxUnlicL";
            // 
            // uxOptionsP
            // 
            this.uxOptionsP.Controls.Add(this.uxShowOptions);
            this.uxOptionsP.Controls.Add(this.uxTravelAfterLocationFormat);
            this.uxOptionsP.Controls.Add(this.uxTravelAfterSubjectFormat);
            this.uxOptionsP.Controls.Add(this.uxTravelBeforeLocationFormat);
            this.uxOptionsP.Controls.Add(this.uxTravelBeforeSubjectFormat);
            this.uxOptionsP.Controls.Add(this.uxCategory);
            this.uxOptionsP.Controls.Add(this.uxTransporters);
            this.uxOptionsP.Controls.Add(this.uxDurations);
            this.uxOptionsP.Controls.Add(this.label11);
            this.uxOptionsP.Controls.Add(this.label10);
            this.uxOptionsP.Controls.Add(this.label9);
            this.uxOptionsP.Controls.Add(this.label4);
            this.uxOptionsP.Controls.Add(this.label8);
            this.uxOptionsP.Controls.Add(this.label7);
            this.uxOptionsP.Controls.Add(this.label6);
            this.uxOptionsP.Controls.Add(this.uxUpdateCheck);
            this.uxOptionsP.Controls.Add(this.uxBeta);
            this.uxOptionsP.Controls.Add(this.uxAutoCheck);
            this.uxOptionsP.Controls.Add(this.uxEmail);
            this.uxOptionsP.Controls.Add(this.uxOptionsL);
            this.uxOptionsP.Controls.Add(this.label5);
            this.uxOptionsP.Controls.Add(this.label12);
            resources.ApplyResources(this.uxOptionsP, "uxOptionsP");
            this.uxOptionsP.Name = "uxOptionsP";
            // 
            // uxShowOptions
            // 
            resources.ApplyResources(this.uxShowOptions, "uxShowOptions");
            this.uxShowOptions.Name = "uxShowOptions";
            this.uxShowOptions.UseVisualStyleBackColor = true;
            this.uxShowOptions.Click += new System.EventHandler(this.uxShowOptions_Click);
            // 
            // uxTravelAfterLocationFormat
            // 
            resources.ApplyResources(this.uxTravelAfterLocationFormat, "uxTravelAfterLocationFormat");
            this.uxTravelAfterLocationFormat.Name = "uxTravelAfterLocationFormat";
            // 
            // uxTravelAfterSubjectFormat
            // 
            resources.ApplyResources(this.uxTravelAfterSubjectFormat, "uxTravelAfterSubjectFormat");
            this.uxTravelAfterSubjectFormat.Name = "uxTravelAfterSubjectFormat";
            // 
            // uxTravelBeforeLocationFormat
            // 
            resources.ApplyResources(this.uxTravelBeforeLocationFormat, "uxTravelBeforeLocationFormat");
            this.uxTravelBeforeLocationFormat.Name = "uxTravelBeforeLocationFormat";
            // 
            // uxTravelBeforeSubjectFormat
            // 
            resources.ApplyResources(this.uxTravelBeforeSubjectFormat, "uxTravelBeforeSubjectFormat");
            this.uxTravelBeforeSubjectFormat.Name = "uxTravelBeforeSubjectFormat";
            // 
            // uxCategory
            // 
            resources.ApplyResources(this.uxCategory, "uxCategory");
            this.uxCategory.Name = "uxCategory";
            // 
            // uxTransporters
            // 
            resources.ApplyResources(this.uxTransporters, "uxTransporters");
            this.uxTransporters.Name = "uxTransporters";
            this.uxTransporters.Validating += new System.ComponentModel.CancelEventHandler(this.uxTransporters_Validating);
            // 
            // uxDurations
            // 
            resources.ApplyResources(this.uxDurations, "uxDurations");
            this.uxDurations.Name = "uxDurations";
            this.uxDurations.Validating += new System.ComponentModel.CancelEventHandler(this.uxDurations_Validating);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // uxUpdateCheck
            // 
            resources.ApplyResources(this.uxUpdateCheck, "uxUpdateCheck");
            this.uxUpdateCheck.Name = "uxUpdateCheck";
            this.uxUpdateCheck.TabStop = true;
            this.uxUpdateCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxUpdateCheck_LinkClicked);
            // 
            // uxBeta
            // 
            resources.ApplyResources(this.uxBeta, "uxBeta");
            this.uxBeta.Name = "uxBeta";
            this.uxBeta.UseVisualStyleBackColor = true;
            this.uxBeta.CheckedChanged += new System.EventHandler(this.uxBeta_CheckedChanged);
            // 
            // uxAutoCheck
            // 
            resources.ApplyResources(this.uxAutoCheck, "uxAutoCheck");
            this.uxAutoCheck.Name = "uxAutoCheck";
            this.uxAutoCheck.UseVisualStyleBackColor = true;
            this.uxAutoCheck.CheckedChanged += new System.EventHandler(this.uxAutoCheck_CheckedChanged);
            // 
            // uxEmail
            // 
            resources.ApplyResources(this.uxEmail, "uxEmail");
            this.uxEmail.Name = "uxEmail";
            this.uxEmail.TabStop = true;
            this.uxEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxMail_LinkClicked);
            // 
            // uxOptionsL
            // 
            resources.ApplyResources(this.uxOptionsL, "uxOptionsL");
            this.uxOptionsL.Name = "uxOptionsL";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // uxLicP
            // 
            this.uxLicP.Controls.Add(this.uxLicToL);
            this.uxLicP.Controls.Add(this.label2);
            resources.ApplyResources(this.uxLicP, "uxLicP");
            this.uxLicP.Name = "uxLicP";
            // 
            // uxLicToL
            // 
            resources.ApplyResources(this.uxLicToL, "uxLicToL");
            this.uxLicToL.Name = "uxLicToL";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // OptionsForm
            // 
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.uxOptionsP);
            this.Controls.Add(this.uxLicP);
            this.Controls.Add(this.uxUnlicP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Opacity = 0.95;
            this.ShowIcon = false;
            this.uxUnlicP.ResumeLayout(false);
            this.uxUnlicP.PerformLayout();
            this.uxOptionsP.ResumeLayout(false);
            this.uxOptionsP.PerformLayout();
            this.uxLicP.ResumeLayout(false);
            this.uxLicP.PerformLayout();
            this.ResumeLayout(false);

        }

        #region ctor
        public OptionsForm(bool showOptions)
        {
            Log.CI();

            InitializeComponent();

            // The settings store a stable-only flag, so the beta box shows its inverse.
            uxAutoCheck.Checked = Settings.Default.UpdateCheck;
            uxBeta.Checked = !Settings.Default.UpdateCheckStableOnly;
            uxDurations.Text = Settings.Default.TravelTimes;
            uxTransporters.Text = Settings.Default.Transport;
            uxCategory.Text = Settings.Default.Categories;
            uxTravelAfterSubjectFormat.Text = Settings.Default.TravelAfterSubjectFormat;
            uxTravelBeforeSubjectFormat.Text = Settings.Default.TravelBeforeSubjectFormat;
            uxTravelAfterLocationFormat.Text = Settings.Default.TravelAfterLocationFormat;
            uxTravelBeforeLocationFormat.Text = Settings.Default.TravelBeforeLocationFormat;

            // This must be set before _Check runs, because _Check adds this height into the form
            // height.
            uxOptionsP.Height = 35;
            if (showOptions)
            {
                // Calling the click handler directly expands the panel and runs _Check, so both
                // branches end in _Check.
                uxShowOptions_Click(null, EventArgs.Empty);
            }
            else
            {
                _Check();
            }
        }
        #endregion ctor

        #region public methods
        public static void ShowForm(bool showOptions)
        {
            OptionsForm form = new OptionsForm(showOptions);
            // Centres the form on the mouse pointer, clamped to at least 5 pixels from the
            // screen's top-left. For example, a pointer at X 100 and a form 400 wide gives 100 -
            // 200 = -100, so X becomes 5.
            form.Location = new Point(Math.Max(5, Control.MousePosition.X - form.Width / 2),
                                        Math.Max(5, Control.MousePosition.Y - form.Height / 2));
            form.Show();
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// Sums the visible panel heights plus 35 for the title bar and borders, so it must run
        /// again whenever a panel height or the license state changes.
        /// </summary>
        private void _Check()
        {
            Log.CI();
            if (ThisAddIn.TTM.IsLicensed)
            {
                this.uxLicP.Show();
                this.uxUnlicP.Hide();

                this.Height = uxLicP.Height + uxOptionsP.Height + 35;
            }
            else
            {
                this.Height = uxUnlicP.Height + uxOptionsP.Height + 35;
            }
        }
        #endregion private methods

        #region overrides
        /// <summary>
        /// Saves only the text boxes here. The checkboxes and license key have already been saved
        /// by their own handlers.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Log.CI();
            base.OnClosing(e);

            Settings.Default.Transport = uxTransporters.Text;
            Settings.Default.TravelTimes = uxDurations.Text;
            Settings.Default.Categories = uxCategory.Text;
            Settings.Default.TravelAfterSubjectFormat = uxTravelAfterSubjectFormat.Text;
            Settings.Default.TravelBeforeSubjectFormat = uxTravelBeforeSubjectFormat.Text;
            Settings.Default.TravelAfterLocationFormat = uxTravelAfterLocationFormat.Text;
            Settings.Default.TravelBeforeLocationFormat = uxTravelBeforeLocationFormat.Text;
            Settings.Default.Save();
        }
        #endregion overrides

        #region events
        private void uxWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Log.CI();
            System.Diagnostics.Process.Start("http://www.travel-vendor.example/outlooktravel");
        }

        private void uxMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Log.CI();
            System.Diagnostics.Process.Start("mailto:info@travel-vendor.example?subject=Request");
        }

        private void uxUpdateCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Log.CI();

            // The callback receives null when no newer version is found, or the version details
            // otherwise.
            ThisAddIn.TTM.UpdateCheck(_ShowNewVersionAvailable);
        }

        private void _ShowNewVersionAvailable(update.jalsavik.com.VersionInfo vi)
        {
            Log.CI();
            if (vi == null)
            {
                MessageBox.Show("You are already using the latest version of the Travel Add-in for Outlook.", "No update available", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (DialogResult.OK == MessageBox.Show("An update is available. Would you like to visit the website for more information now?", "Update available", MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                {
                    System.Diagnostics.Process.Start(vi.InfoURL);
                }
            }
        }
        
        private void uxAutoCheck_CheckedChanged(object sender, EventArgs e)
        {
            Log.CI();
            // Saves only on a real change, so setting Checked from settings in the constructor
            // does not trigger a needless Save.
            if (Settings.Default.UpdateCheck != uxAutoCheck.Checked)
            {
                Settings.Default.UpdateCheck = uxAutoCheck.Checked;
                Settings.Default.Save();
            }
        }

        #region durations
        /// <summary>
        /// Keeps only positive whole numbers and always puts "0" first. For example,
        /// "15;abc;-5;0;30" becomes "0;15;30", and empty text becomes "0".
        /// </summary>
        private void uxDurations_Validating(object sender, CancelEventArgs e)
        {
            Log.CI();
            string result = "0";
            string[] durations = uxDurations.Text.Split(';');
            int minutes;
            foreach (string s in durations)
                if (int.TryParse(s, out minutes) && (minutes > 0))
                    result += ";" + minutes.ToString();
            uxDurations.Text = result;
        }

        /// <summary>
        /// Drops every exact "0" entry and puts a single "0" first, so "Car;0;Train" becomes
        /// "0;Car;Train". Other entries are kept as typed, so empty text becomes "0;".
        /// </summary>
        private void uxTransporters_Validating(object sender, CancelEventArgs e)
        {
            Log.CI();
            string result = "0";
            string[] transports = uxTransporters.Text.Split(';');
            foreach (string s in transports)
                if (s != "0")
                    result += ";" + s;
            uxTransporters.Text = result;
        }
        #endregion
        
        private void uxShowOptions_Click(object sender, EventArgs e)
        {
            // 278 is the expanded height, against the collapsed 35 set in the constructor.
            uxOptionsP.Height = 278;
            uxShowOptions.Hide();

            _Check();
        }
        #endregion events

        private void uxLicKeyNew_TextChanged(object sender, EventArgs e)
        {
            // Checked on every keystroke. Nothing is stored until the whole text is a valid key;
            // then it is saved and _Check switches to the licensed panel.
            if (ThisAddIn.TTM.LicenseKeyValid(uxLicKeyNew.Text))
            {
                Settings.Default.LicenseKey = uxLicKeyNew.Text;
                Settings.Default.Save();
                _Check();
            }
        }
        private void uxBeta_CheckedChanged(object sender, EventArgs e)
        {
            Log.CI();
            // Because the setting is the inverse of the box, equal values mean the two disagree
            // and the setting must be updated.
            if (Settings.Default.UpdateCheckStableOnly == uxBeta.Checked)
            {
                Settings.Default.UpdateCheckStableOnly = !uxBeta.Checked;
                Settings.Default.Save();
            }
        }
    }
}
