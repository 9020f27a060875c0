namespace ZenmeRen
{
    partial class RequestLicenseForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestLicenseForm));
            this._lblRequest = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cgAnimation1 = new SYSALIN.Animation.CGAnimation();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblRequest
            // 
            resources.ApplyResources(this._lblRequest, "_lblRequest");
            this._lblRequest.Name = "_lblRequest";
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this._lblRequest);
            this.flowLayoutPanel1.Controls.Add(this.cgAnimation1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // cgAnimation1
            // 
            resources.ApplyResources(this.cgAnimation1, "cgAnimation1");
            this.cgAnimation1.FileName = "Resources\\request.avi";
            this.cgAnimation1.Name = "cgAnimation1";
            this.cgAnimation1.TabStop = false;
            // 
            // RequestLicenseForm
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this._btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RequestLicenseForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.RequestLicenseForm_Shown);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _lblRequest;
        private SYSALIN.Animation.CGAnimation cgAnimation1;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
