namespace SaleSystemDemo
{
    partial class FormSetSNServiceId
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelSN = new System.Windows.Forms.Label();
            this.comboBoxSN = new System.Windows.Forms.ComboBox();
            this.labelServiceId = new System.Windows.Forms.Label();
            this.comboBoxServiceId = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSN
            // 
            this.labelSN.Location = new System.Drawing.Point(12, 15);
            this.labelSN.Name = "labelSN";
            this.labelSN.Size = new System.Drawing.Size(70, 20);
            this.labelSN.Text = "SN";
            // 
            // comboBoxSN
            // 
            this.comboBoxSN.Location = new System.Drawing.Point(90, 12);
            this.comboBoxSN.Name = "comboBoxSN";
            this.comboBoxSN.Size = new System.Drawing.Size(200, 20);
            this.comboBoxSN.TabIndex = 0;
            this.comboBoxSN.TextChanged += new System.EventHandler(this.ComboBoxSN_TextChanged);
            // 
            // labelServiceId
            // 
            this.labelServiceId.Location = new System.Drawing.Point(12, 45);
            this.labelServiceId.Name = "labelServiceId";
            this.labelServiceId.Size = new System.Drawing.Size(70, 20);
            this.labelServiceId.Text = "ServiceId";
            // 
            // comboBoxServiceId
            // 
            this.comboBoxServiceId.Location = new System.Drawing.Point(90, 42);
            this.comboBoxServiceId.Name = "comboBoxServiceId";
            this.comboBoxServiceId.Size = new System.Drawing.Size(200, 20);
            this.comboBoxServiceId.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(90, 80);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 30);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(95, 30);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSetSNServiceId
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(310, 125);
            this.Controls.Add(this.labelSN);
            this.Controls.Add(this.comboBoxSN);
            this.Controls.Add(this.labelServiceId);
            this.Controls.Add(this.comboBoxServiceId);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormSetSNServiceId";
            this.Text = "SN and ServiceId";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.ComboBox comboBoxSN;
        private System.Windows.Forms.Label labelServiceId;
        private System.Windows.Forms.ComboBox comboBoxServiceId;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
