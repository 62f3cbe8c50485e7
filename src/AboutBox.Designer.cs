namespace DataBackupUtility
{
	partial class AboutBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.PictureBox picboxLogo;
		private System.Windows.Forms.Label labelProductName;
		private System.Windows.Forms.Label labelVersionTitle;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button btnOK;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picboxLogo = new System.Windows.Forms.PictureBox();
			this.labelProductName = new System.Windows.Forms.Label();
			this.labelVersionTitle = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picboxLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// picboxLogo
			// 
			this.picboxLogo.Image = global::DataBackupUtility.Properties.Resources.Logo;
			this.picboxLogo.Location = new System.Drawing.Point(12, 12);
			this.picboxLogo.Name = "picboxLogo";
			this.picboxLogo.Size = new System.Drawing.Size(200, 69);
			this.picboxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picboxLogo.TabIndex = 0;
			this.picboxLogo.TabStop = false;
			// 
			// labelProductName
			// 
			this.labelProductName.AutoSize = true;
			this.labelProductName.Location = new System.Drawing.Point(12, 90);
			this.labelProductName.Name = "labelProductName";
			this.labelProductName.Size = new System.Drawing.Size(75, 13);
			this.labelProductName.TabIndex = 1;
			this.labelProductName.Text = "Product Name";
			// 
			// labelVersionTitle
			// 
			this.labelVersionTitle.AutoSize = true;
			this.labelVersionTitle.Location = new System.Drawing.Point(12, 110);
			this.labelVersionTitle.Name = "labelVersionTitle";
			this.labelVersionTitle.Size = new System.Drawing.Size(45, 13);
			this.labelVersionTitle.TabIndex = 2;
			this.labelVersionTitle.Text = "Version:";
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(63, 110);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(40, 13);
			this.labelVersion.TabIndex = 3;
			this.labelVersion.Text = "0.0.0";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(137, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// AboutBox
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(224, 171);
			this.Controls.Add(this.picboxLogo);
			this.Controls.Add(this.labelProductName);
			this.Controls.Add(this.labelVersionTitle);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			((System.ComponentModel.ISupportInitialize)(this.picboxLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
