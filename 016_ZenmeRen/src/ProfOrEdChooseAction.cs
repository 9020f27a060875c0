/*
 * Builds a page with four radio options that share one flow layout panel, so WinForms lets only
 * one be checked at a time. Initialize sets the heading from the Professional flag, and loading
 * the page checks the individual option by default. Each radio's CheckedChanged runs
 * NoticeCheckedChanged, which shows the home-use terms link only while home use is checked.
 * AddQueryParameters turns that choice into a homeuse query entry, and the Individual, HomeUse and
 * CopyExisting properties read the radios.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeRen
{
    /// <summary>
    /// License page for selecting how to get a Professional or Edu license
    /// </summary>
    public class ProfOrEdChooseAction : LicenseWizardPage
    {
        #region Page Construction and Destruction

        /// <summary>
        /// Standard Dispose code
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer-created member variables and code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.RadioButton m_radio_home_use;
        private System.Windows.Forms.RadioButton m_radio_retrieve;
        private System.Windows.Forms.RadioButton m_radio_individual;
        private System.Windows.Forms.Label _lblProfOrEdChooseAction;
        private RadioButton m_radio_assign;
        private ToolTip toolTip1;
        private LinkLabel _lblMathcadHomeLicenseInfo;

		/// <summary>
		/// Holds the flag last passed to Initialize; false until Initialize is called.
		/// </summary>
		public bool Professional;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfOrEdChooseAction));
            this._label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._lblProfOrEdChooseAction = new System.Windows.Forms.Label();
            this.m_radio_individual = new System.Windows.Forms.RadioButton();
            this.m_radio_home_use = new System.Windows.Forms.RadioButton();
            this._lblMathcadHomeLicenseInfo = new System.Windows.Forms.LinkLabel();
            this.m_radio_retrieve = new System.Windows.Forms.RadioButton();
            this.m_radio_assign = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _label1
            // 
            resources.ApplyResources(this._label1, "_label1");
            this._label1.Name = "_label1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this._lblProfOrEdChooseAction);
            this.flowLayoutPanel1.Controls.Add(this._label1);
            this.flowLayoutPanel1.Controls.Add(this.m_radio_individual);
            this.flowLayoutPanel1.Controls.Add(this.m_radio_home_use);
            this.flowLayoutPanel1.Controls.Add(this._lblMathcadHomeLicenseInfo);
            this.flowLayoutPanel1.Controls.Add(this.m_radio_retrieve);
            this.flowLayoutPanel1.Controls.Add(this.m_radio_assign);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // _lblProfOrEdChooseAction
            // 
            resources.ApplyResources(this._lblProfOrEdChooseAction, "_lblProfOrEdChooseAction");
            this._lblProfOrEdChooseAction.Name = "_lblProfOrEdChooseAction";
            // 
            // m_radio_individual
            // 
            resources.ApplyResources(this.m_radio_individual, "m_radio_individual");
            this.m_radio_individual.Name = "m_radio_individual";
            this.m_radio_individual.TabStop = true;
            this.toolTip1.SetToolTip(this.m_radio_individual, resources.GetString("m_radio_individual.ToolTip"));
            this.m_radio_individual.UseVisualStyleBackColor = true;
            this.m_radio_individual.CheckedChanged += new System.EventHandler(this.NoticeCheckedChanged);
            // 
            // m_radio_home_use
            // 
            resources.ApplyResources(this.m_radio_home_use, "m_radio_home_use");
            this.m_radio_home_use.Name = "m_radio_home_use";
            this.m_radio_home_use.TabStop = true;
            this.toolTip1.SetToolTip(this.m_radio_home_use, resources.GetString("m_radio_home_use.ToolTip"));
            this.m_radio_home_use.UseVisualStyleBackColor = true;
            this.m_radio_home_use.CheckedChanged += new System.EventHandler(this.NoticeCheckedChanged);
            // 
            // _lblMathcadHomeLicenseInfo
            // 
            resources.ApplyResources(this._lblMathcadHomeLicenseInfo, "_lblMathcadHomeLicenseInfo");
            this._lblMathcadHomeLicenseInfo.Name = "_lblMathcadHomeLicenseInfo";
            this._lblMathcadHomeLicenseInfo.TabStop = true;
            this._lblMathcadHomeLicenseInfo.UseCompatibleTextRendering = true;
            this._lblMathcadHomeLicenseInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblMathcadHomeLicenseInfo_LinkClicked);
            // 
            // m_radio_retrieve
            // 
            resources.ApplyResources(this.m_radio_retrieve, "m_radio_retrieve");
            this.m_radio_retrieve.Name = "m_radio_retrieve";
            this.m_radio_retrieve.TabStop = true;
            this.toolTip1.SetToolTip(this.m_radio_retrieve, resources.GetString("m_radio_retrieve.ToolTip"));
            this.m_radio_retrieve.UseVisualStyleBackColor = true;
            this.m_radio_retrieve.CheckedChanged += new System.EventHandler(this.NoticeCheckedChanged);
            // 
            // m_radio_assign
            // 
            resources.ApplyResources(this.m_radio_assign, "m_radio_assign");
            this.m_radio_assign.Name = "m_radio_assign";
            this.m_radio_assign.TabStop = true;
            this.toolTip1.SetToolTip(this.m_radio_assign, resources.GetString("m_radio_assign.ToolTip"));
            this.m_radio_assign.UseVisualStyleBackColor = true;
            this.m_radio_assign.CheckedChanged += new System.EventHandler(this.NoticeCheckedChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 1000000;
            this.toolTip1.AutoPopDelay = 1000000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 50;
            // 
            // ProfOrEdChooseAction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ProfOrEdChooseAction";
            this.Load += new System.EventHandler(this.ProfOrEdChooseAction_Load);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region Public Interface

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProfOrEdChooseAction()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Professional or Edu?
		/// </summary>
		public void Initialize(bool bProfessional)
		{
			// Call after construction, since the heading label exists only once
			// InitializeComponent has run.
			Professional = bProfessional;
			string text;
			if (bProfessional)
				text = Resources.GlobalStrings.PoE_Choose_ProfessionalText;
			else
				text = Resources.GlobalStrings.PoE_Choose_EducationalText;

			_lblProfOrEdChooseAction.Text = text;
		}

		/// <summary>
		/// Add page-specific parameters to QueryData q
		/// </summary>
		internal override void AddQueryParameters(QueryData q)
		{
			// The else branch removes the key, so a homeuse=Y added to the same q earlier does not
			// remain once another option is chosen.
			if (HomeUse)
				q.parameters["homeuse"] = "Y";
			else
				q.parameters.Remove("homeuse");
		}

        /// <summary>
        /// Get user choice from GUI
        /// </summary>
        public bool Individual
        {
            get { return m_radio_individual.Checked; }
        }

		/// <summary>
		/// Get user choice from GUI
		/// </summary>
		public bool HomeUse
		{
			get { return m_radio_home_use.Checked; }
		}
        
		/// <summary>
        /// Get user choice from GUI
        /// </summary>
		public bool CopyExisting
		{
			// True when the retrieve radio is checked.
			get { return m_radio_retrieve.Checked; }
		}
        #endregion

        private void ProfOrEdChooseAction_Load(object sender, EventArgs e)
        {
            // Going from unchecked to checked raises CheckedChanged, so NoticeCheckedChanged runs
            // and hides the home-use link, because home use is not checked.
            m_radio_individual.Checked = true;
        }

		private void _lblMathcadHomeLicenseInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the home-use terms address held in the global string resources.
			LicenseUtils.LaunchBrowser(Resources.GlobalStrings.Home_Use_License_Terms);
		}

		private void NoticeCheckedChanged(object sender, EventArgs e)
		{
			// Runs for both the radio being unchecked and the one being checked. Reading
			// m_radio_home_use directly, not the sender, gives the right visibility whichever
			// event arrives last.
			_lblMathcadHomeLicenseInfo.Visible = m_radio_home_use.Checked;
		}
	}
}
