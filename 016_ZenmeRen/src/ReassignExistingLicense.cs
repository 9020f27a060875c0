/*
 * Builds a page of account and upgrade labels, a link label and a button inside a flow layout
 * panel, all laid out from resources. The button opens the browser at the reassign address from
 * application settings. The link opens the account upgrade help address from the global string
 * resources. Navigation passes true with the finish button to EnableControls and leaves the
 * previous button to AutoEnablePrevButton.
 */
namespace ZenmeRen
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// License page for reassigning an existing license
    /// </summary>
    public class ReassignExistingLicense : LicenseWizardPage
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
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label _lblAcctInfo;
        private System.Windows.Forms.Label _lblClickThis;
        private System.Windows.Forms.Button _btnCreateAccount;
        private System.Windows.Forms.LinkLabel _lblExplainAcct;
        private System.Windows.Forms.Label _lblUpgradeInfo;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReassignExistingLicense));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._lblAcctInfo = new System.Windows.Forms.Label();
            this._lblClickThis = new System.Windows.Forms.Label();
            this._lblExplainAcct = new System.Windows.Forms.LinkLabel();
            this._btnCreateAccount = new System.Windows.Forms.Button();
            this._lblUpgradeInfo = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this._lblAcctInfo);
            this.flowLayoutPanel1.Controls.Add(this._lblClickThis);
            this.flowLayoutPanel1.Controls.Add(this._lblUpgradeInfo);
            this.flowLayoutPanel1.Controls.Add(this._lblExplainAcct);
            this.flowLayoutPanel1.Controls.Add(this._btnCreateAccount);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // _lblAcctInfo
            // 
            resources.ApplyResources(this._lblAcctInfo, "_lblAcctInfo");
            this._lblAcctInfo.Name = "_lblAcctInfo";
            // 
            // _lblClickThis
            // 
            resources.ApplyResources(this._lblClickThis, "_lblClickThis");
            this._lblClickThis.Name = "_lblClickThis";
            // 
            // _lblExplainAcct
            // 
            resources.ApplyResources(this._lblExplainAcct, "_lblExplainAcct");
            this._lblExplainAcct.Name = "_lblExplainAcct";
            this._lblExplainAcct.TabStop = true;
            this._lblExplainAcct.UseCompatibleTextRendering = true;
            this._lblExplainAcct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblExplainAcct_LinkClicked);
            // 
            // _btnCreateAccount
            // 
            resources.ApplyResources(this._btnCreateAccount, "_btnCreateAccount");
            this._btnCreateAccount.Name = "_btnCreateAccount";
            this._btnCreateAccount.UseVisualStyleBackColor = true;
            this._btnCreateAccount.Click += new System.EventHandler(this._btnCreateAccount_Click);
            // 
            // _lblUpgradeInfo
            // 
            resources.ApplyResources(this._lblUpgradeInfo, "_lblUpgradeInfo");
            this._lblUpgradeInfo.Name = "_lblUpgradeInfo";
            // 
            // ReassignExistingLicense
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ReassignExistingLicense";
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
        public ReassignExistingLicense()
        {
            // Creates the controls and wires the button's Click and the link's LinkClicked
            // handlers.
            InitializeComponent();
        }

        #endregion

        #region Overrides and IWizardPage implementation

        /// <summary>
        /// Enable next/prev/finish/cancel buttons according to the state of this page.
        /// </summary>
        public override void EnableNavButtons()
        {
            // No next button is enabled, so reassigning ends the wizard here.
            EnableControls(true, _btnFinish);

            AutoEnablePrevButton();
        }

        #endregion

        private void _btnCreateAccount_Click(object sender, EventArgs e)
        {
            // Reads the address from user or application settings, so it can change without
            // editing this code.
            LicenseUtils.LaunchBrowser(Properties.Settings.Default.ReassignUrl);
        }

        private void _lblExplainAcct_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses a string resource, unlike the button above, which reads a settings value.
            LicenseUtils.LaunchBrowser(Resources.GlobalStrings.Account_Upgrade_Help_Link);
        }

    }
}
