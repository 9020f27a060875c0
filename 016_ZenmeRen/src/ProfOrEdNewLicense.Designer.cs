namespace ZenmeRen
{
	partial class ProfOrEdNewLicense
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfOrEdNewLicense));
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.label6 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.m_textnum_sales = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.m_textnum_cust = new System.Windows.Forms.TextBox();
			this.m_button_help = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.m_box_verify = new System.Windows.Forms.CheckBox();
			this._productCodePanel = new System.Windows.Forms.FlowLayoutPanel();
			this._lblProdCode = new System.Windows.Forms.Label();
			this._txtCode1 = new System.Windows.Forms.TextBox();
			this._txtCode2 = new System.Windows.Forms.TextBox();
			this._txtCode3 = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this._lblProfOrEdNewLicense = new System.Windows.Forms.Label();
			this.flowLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this._productCodePanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.label6);
			this.flowLayoutPanel1.Controls.Add(this.panel1);
			this.flowLayoutPanel1.Controls.Add(this.panel4);
			this.flowLayoutPanel1.Controls.Add(this.m_button_help);
			this.flowLayoutPanel1.Controls.Add(this.label2);
			this.flowLayoutPanel1.Controls.Add(this.m_box_verify);
			this.flowLayoutPanel1.Controls.Add(this._productCodePanel);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.MaximumSize = new System.Drawing.Size(400, 0);
			this.label6.Name = "label6";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.m_textnum_sales);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_textnum_sales
			// 
			resources.ApplyResources(this.m_textnum_sales, "m_textnum_sales");
			this.m_textnum_sales.Name = "m_textnum_sales";
			this.m_textnum_sales.TextChanged += new System.EventHandler(this.ReconsiderEnabledControls);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label3);
			this.panel4.Controls.Add(this.m_textnum_cust);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// m_textnum_cust
			// 
			resources.ApplyResources(this.m_textnum_cust, "m_textnum_cust");
			this.m_textnum_cust.Name = "m_textnum_cust";
			this.m_textnum_cust.TextChanged += new System.EventHandler(this.ReconsiderEnabledControls);
			// 
			// m_button_help
			// 
			resources.ApplyResources(this.m_button_help, "m_button_help");
			this.m_button_help.Name = "m_button_help";
			this.m_button_help.UseVisualStyleBackColor = true;
			this.m_button_help.Click += new System.EventHandler(this.HelpButton_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.MaximumSize = new System.Drawing.Size(400, 0);
			this.label2.Name = "label2";
			// 
			// m_box_verify
			// 
			resources.ApplyResources(this.m_box_verify, "m_box_verify");
			this.m_box_verify.Name = "m_box_verify";
			this.m_box_verify.UseVisualStyleBackColor = true;
			this.m_box_verify.CheckedChanged += new System.EventHandler(this.Upgrade_CheckedChanged);
			// 
			// _productCodePanel
			// 
			resources.ApplyResources(this._productCodePanel, "_productCodePanel");
			this._productCodePanel.Controls.Add(this._lblProdCode);
			this._productCodePanel.Controls.Add(this._txtCode1);
			this._productCodePanel.Controls.Add(this._txtCode2);
			this._productCodePanel.Controls.Add(this._txtCode3);
			this._productCodePanel.Name = "_productCodePanel";
			// 
			// _lblProdCode
			// 
			resources.ApplyResources(this._lblProdCode, "_lblProdCode");
			this._lblProdCode.Name = "_lblProdCode";
			// 
			// _txtCode1
			// 
			this._txtCode1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this._txtCode1, "_txtCode1");
			this._txtCode1.Name = "_txtCode1";
			this._txtCode1.TextChanged += new System.EventHandler(this.ReconsiderEnabledControls);
			// 
			// _txtCode2
			// 
			this._txtCode2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this._txtCode2, "_txtCode2");
			this._txtCode2.Name = "_txtCode2";
			this._txtCode2.TextChanged += new System.EventHandler(this.ReconsiderEnabledControls);
			// 
			// _txtCode3
			// 
			this._txtCode3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this._txtCode3, "_txtCode3");
			this._txtCode3.Name = "_txtCode3";
			this._txtCode3.TextChanged += new System.EventHandler(this.ReconsiderEnabledControls);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this._lblProfOrEdNewLicense);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// _lblProfOrEdNewLicense
			// 
			resources.ApplyResources(this._lblProfOrEdNewLicense, "_lblProfOrEdNewLicense");
			this._lblProfOrEdNewLicense.MaximumSize = new System.Drawing.Size(400, 0);
			this._lblProfOrEdNewLicense.Name = "_lblProfOrEdNewLicense";
			// 
			// ProfOrEdNewLicense
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "ProfOrEdNewLicense";
			this.Load += new System.EventHandler(this.ProfOrEdNewLicense_Load);
			this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this._productCodePanel.ResumeLayout(false);
			this._productCodePanel.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox m_textnum_sales;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label _lblProfOrEdNewLicense;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox m_textnum_cust;
		private System.Windows.Forms.CheckBox m_box_verify;
		private System.Windows.Forms.FlowLayoutPanel _productCodePanel;
		private System.Windows.Forms.Label _lblProdCode;
		private System.Windows.Forms.TextBox _txtCode1;
		private System.Windows.Forms.TextBox _txtCode2;
		private System.Windows.Forms.TextBox _txtCode3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button m_button_help;
		private System.Windows.Forms.Label label2;
	}
}
