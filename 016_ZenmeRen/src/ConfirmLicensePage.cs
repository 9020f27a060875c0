/*
 * Builds a page holding one label inside a flow layout panel, with text and layout taken from this
 * page's resources, and when asked for its navigation state it passes true with the finish button
 * to EnableControls and leaves the previous button to AutoEnablePrevButton.
 */
namespace ZenmeRen
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// License page for confirming the license
    /// </summary>
    public class ConfirmLicensePage : LicenseWizardPage
    {
        #region Page Construction and Destruction

        /// <summary>
        /// Standard Dispose code
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only the
            // base dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer-created member variables and code
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmLicensePage));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ConfirmLicensePage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ConfirmLicensePage";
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
        public ConfirmLicensePage()
        {
            // Must run before anything touches label1 or flowLayoutPanel1, since it creates them
            // and applies their resource text and layout.
            InitializeComponent();
        }

        #endregion

        #region Overrides and IWizardPage implementation

        /// <summary>
        /// Enable next/prev/finish/cancel buttons according to the state of this page.
        /// </summary>
        public override void EnableNavButtons()
        {
            // No next button is passed here, so this page only offers finish.
            EnableControls(true, _btnFinish);

            AutoEnablePrevButton();
        }

        #endregion
    }
}
