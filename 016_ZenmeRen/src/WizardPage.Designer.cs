namespace ZenmeRen
{
	partial class WizardPage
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage));
			this._buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
			this._btnCancel = new System.Windows.Forms.Button();
			this._btnFinish = new System.Windows.Forms.Button();
			this._btnNext = new System.Windows.Forms.Button();
			this._btnPrevious = new System.Windows.Forms.Button();
			this._buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _buttonPanel
			// 
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Controls.Add(this._btnCancel);
			this._buttonPanel.Controls.Add(this._btnFinish);
			this._buttonPanel.Controls.Add(this._btnNext);
			this._buttonPanel.Controls.Add(this._btnPrevious);
			this._buttonPanel.Name = "_buttonPanel";
			// 
			// _btnCancel
			// 
			resources.ApplyResources(this._btnCancel, "_btnCancel");
			this._btnCancel.CausesValidation = false;
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			this._btnCancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// _btnFinish
			// 
			resources.ApplyResources(this._btnFinish, "_btnFinish");
			this._btnFinish.CausesValidation = false;
			this._btnFinish.Name = "_btnFinish";
			this._btnFinish.UseVisualStyleBackColor = true;
			this._btnFinish.Click += new System.EventHandler(this.OnFinish);
			// 
			// _btnNext
			// 
			resources.ApplyResources(this._btnNext, "_btnNext");
			this._btnNext.CausesValidation = false;
			this._btnNext.Name = "_btnNext";
			this._btnNext.UseVisualStyleBackColor = true;
			this._btnNext.Click += new System.EventHandler(this.OnNext);
			// 
			// _btnPrevious
			// 
			resources.ApplyResources(this._btnPrevious, "_btnPrevious");
			this._btnPrevious.CausesValidation = false;
			this._btnPrevious.Name = "_btnPrevious";
			this._btnPrevious.UseVisualStyleBackColor = true;
			this._btnPrevious.Click += new System.EventHandler(this.OnBack);
			// 
			// WizardPage
			// 
			this.AcceptButton = this._btnFinish;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WizardPage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.WizardPage_Load);
			this._buttonPanel.ResumeLayout(false);
			this._buttonPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.FlowLayoutPanel _buttonPanel;
		protected System.Windows.Forms.Button _btnPrevious;
		protected System.Windows.Forms.Button _btnNext;
		protected System.Windows.Forms.Button _btnCancel;
		protected System.Windows.Forms.Button _btnFinish;
	}
}
