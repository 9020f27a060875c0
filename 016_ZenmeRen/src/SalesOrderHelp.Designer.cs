namespace ZenmeRen
{
    partial class SalesOrderHelp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesOrderHelp));
            this._lblRequest = new System.Windows.Forms.Label();
            this._btnDone = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCannotFindShipmentConfirmation = new System.Windows.Forms.LinkLabel();
            this.m_tabs = new System.Windows.Forms.TabControl();
            this.m_tab_sales = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.m_pic_sales = new System.Windows.Forms.PictureBox();
            this.m_tab_cust = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.m_pic_cust = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.m_tabs.SuspendLayout();
            this.m_tab_sales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_sales)).BeginInit();
            this.m_tab_cust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_cust)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblRequest
            // 
            resources.ApplyResources(this._lblRequest, "_lblRequest");
            this._lblRequest.Name = "_lblRequest";
            // 
            // _btnDone
            // 
            resources.ApplyResources(this._btnDone, "_btnDone");
            this._btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnDone.Name = "_btnDone";
            this._btnDone.UseVisualStyleBackColor = true;
            this._btnDone.Click += new System.EventHandler(this._btnDone_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this._lblRequest);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.lblCannotFindShipmentConfirmation);
            this.flowLayoutPanel1.Controls.Add(this.m_tabs);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblCannotFindShipmentConfirmation
            // 
            resources.ApplyResources(this.lblCannotFindShipmentConfirmation, "lblCannotFindShipmentConfirmation");
            this.lblCannotFindShipmentConfirmation.Name = "lblCannotFindShipmentConfirmation";
            this.lblCannotFindShipmentConfirmation.TabStop = true;
            this.lblCannotFindShipmentConfirmation.UseCompatibleTextRendering = true;
            this.lblCannotFindShipmentConfirmation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblCannotFindShipmentConfirmation_LinkClicked);
            // 
            // m_tabs
            // 
            this.m_tabs.Controls.Add(this.m_tab_sales);
            this.m_tabs.Controls.Add(this.m_tab_cust);
            this.flowLayoutPanel1.SetFlowBreak(this.m_tabs, true);
            resources.ApplyResources(this.m_tabs, "m_tabs");
            this.m_tabs.Multiline = true;
            this.m_tabs.Name = "m_tabs";
            this.m_tabs.SelectedIndex = 0;
            // 
            // m_tab_sales
            // 
            this.m_tab_sales.Controls.Add(this.label2);
            this.m_tab_sales.Controls.Add(this.m_pic_sales);
            resources.ApplyResources(this.m_tab_sales, "m_tab_sales");
            this.m_tab_sales.Name = "m_tab_sales";
            this.m_tab_sales.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.SystemColors.Info;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.label2.Name = "label2";
            // 
            // m_pic_sales
            // 
            resources.ApplyResources(this.m_pic_sales, "m_pic_sales");
            this.m_pic_sales.Name = "m_pic_sales";
            this.m_pic_sales.TabStop = false;
            // 
            // m_tab_cust
            // 
            this.m_tab_cust.Controls.Add(this.label1);
            this.m_tab_cust.Controls.Add(this.m_pic_cust);
            resources.ApplyResources(this.m_tab_cust, "m_tab_cust");
            this.m_tab_cust.Name = "m_tab_cust";
            this.m_tab_cust.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Info;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.label1.Name = "label1";
            // 
            // m_pic_cust
            // 
            resources.ApplyResources(this.m_pic_cust, "m_pic_cust");
            this.m_pic_cust.Name = "m_pic_cust";
            this.m_pic_cust.TabStop = false;
            // 
            // SalesOrderHelp
            // 
            this.AcceptButton = this._btnDone;
            this.CancelButton = this._btnDone;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this._btnDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SalesOrderHelp";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.m_tabs.ResumeLayout(false);
            this.m_tab_sales.ResumeLayout(false);
            this.m_tab_sales.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_sales)).EndInit();
            this.m_tab_cust.ResumeLayout(false);
            this.m_tab_cust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_cust)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _lblRequest;
        private System.Windows.Forms.Button _btnDone;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TabControl m_tabs;
        private System.Windows.Forms.TabPage m_tab_sales;
        private System.Windows.Forms.TabPage m_tab_cust;
        private System.Windows.Forms.PictureBox m_pic_sales;
        private System.Windows.Forms.PictureBox m_pic_cust;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel lblCannotFindShipmentConfirmation;
    }
}
