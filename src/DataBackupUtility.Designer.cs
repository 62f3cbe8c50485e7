namespace DataBackupUtility
{
	partial class DataBackupUtility
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button btnBackup;
		private System.Windows.Forms.PictureBox picboxLogo;
		private System.Windows.Forms.TextBox txtDetails;
		private System.Windows.Forms.ProgressBar progbarCurrent;
		private System.ComponentModel.BackgroundWorker bgWorker;
		private System.Windows.Forms.Label labelProgress;
		private System.Windows.Forms.Panel panelProgress;
		private System.Windows.Forms.Panel panelPickLocations;
		private System.Windows.Forms.Label labelPickFiles;
		private System.Windows.Forms.ListView listviewFiles;
		private System.Windows.Forms.ColumnHeader colheadName;
		private System.Windows.Forms.ColumnHeader colheadPath;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.CheckBox chkboxSelectAll;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem menuitemSelectAll;
		private System.Windows.Forms.Button btnAddFiles;
		private System.Windows.Forms.Button btnAddDirectory;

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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewGroup listViewGroupBak = new System.Windows.Forms.ListViewGroup("Database Backup", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroupSQL = new System.Windows.Forms.ListViewGroup("SQL Locations", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroupMDB = new System.Windows.Forms.ListViewGroup("MS Access Locations", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroupBVM4Data = new System.Windows.Forms.ListViewGroup("BVM4Data Files", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroupUserFiles = new System.Windows.Forms.ListViewGroup("User-Selected Files", System.Windows.Forms.HorizontalAlignment.Left);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBackupUtility));
			this.btnBackup = new System.Windows.Forms.Button();
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.progbarCurrent = new System.Windows.Forms.ProgressBar();
			this.bgWorker = new System.ComponentModel.BackgroundWorker();
			this.labelProgress = new System.Windows.Forms.Label();
			this.panelProgress = new System.Windows.Forms.Panel();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuitemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.panelPickLocations = new System.Windows.Forms.Panel();
			this.chkboxSelectAll = new System.Windows.Forms.CheckBox();
			this.listviewFiles = new System.Windows.Forms.ListView();
			this.colheadName = new System.Windows.Forms.ColumnHeader();
			this.colheadPath = new System.Windows.Forms.ColumnHeader();
			this.labelPickFiles = new System.Windows.Forms.Label();
			this.picboxLogo = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.btnAddFiles = new System.Windows.Forms.Button();
			this.btnAddDirectory = new System.Windows.Forms.Button();
			this.panelProgress.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.panelPickLocations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picboxLogo)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnBackup
			// 
			this.btnBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBackup.Location = new System.Drawing.Point(537, 406);
			this.btnBackup.Name = "btnBackup";
			this.btnBackup.Size = new System.Drawing.Size(75, 23);
			this.btnBackup.TabIndex = 1;
			this.btnBackup.Text = "Backup";
			this.btnBackup.UseVisualStyleBackColor = true;
			this.btnBackup.Click += new System.EventHandler(this.BtnBackup_Click);
			// 
			// txtDetails
			// 
			this.txtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDetails.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtDetails.CausesValidation = false;
			this.txtDetails.Location = new System.Drawing.Point(5, 44);
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDetails.Size = new System.Drawing.Size(590, 264);
			this.txtDetails.TabIndex = 3;
			// 
			// progbarCurrent
			// 
			this.progbarCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progbarCurrent.BackColor = System.Drawing.SystemColors.Window;
			this.progbarCurrent.Location = new System.Drawing.Point(5, 17);
			this.progbarCurrent.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.progbarCurrent.Name = "progbarCurrent";
			this.progbarCurrent.Size = new System.Drawing.Size(590, 22);
			this.progbarCurrent.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progbarCurrent.TabIndex = 4;
			// 
			// bgWorker
			// 
			this.bgWorker.WorkerReportsProgress = true;
			this.bgWorker.WorkerSupportsCancellation = true;
			this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgWorker_DoWork);
			this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BgWorker_ProgressChanged);
			this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgWorker_RunWorkerCompleted);
			// 
			// labelProgress
			// 
			this.labelProgress.AutoSize = true;
			this.labelProgress.Location = new System.Drawing.Point(5, 2);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(51, 13);
			this.labelProgress.TabIndex = 5;
			this.labelProgress.Text = "Progress:";
			// 
			// panelProgress
			// 
			this.panelProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelProgress.Controls.Add(this.progbarCurrent);
			this.panelProgress.Controls.Add(this.labelProgress);
			this.panelProgress.Controls.Add(this.txtDetails);
			this.panelProgress.Location = new System.Drawing.Point(12, 87);
			this.panelProgress.Name = "panelProgress";
			this.panelProgress.Padding = new System.Windows.Forms.Padding(2);
			this.panelProgress.Size = new System.Drawing.Size(600, 313);
			this.panelProgress.TabIndex = 6;
			this.panelProgress.Visible = false;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSelectAll});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(172, 26);
			// 
			// menuitemSelectAll
			// 
			this.menuitemSelectAll.Name = "menuitemSelectAll";
			this.menuitemSelectAll.Size = new System.Drawing.Size(171, 22);
			this.menuitemSelectAll.Text = "Select/Deselect All";
			this.menuitemSelectAll.Click += new System.EventHandler(this.MenuitemSelectAll_Click);
			// 
			// panelPickLocations
			// 
			this.panelPickLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelPickLocations.Controls.Add(this.chkboxSelectAll);
			this.panelPickLocations.Controls.Add(this.listviewFiles);
			this.panelPickLocations.Controls.Add(this.labelPickFiles);
			this.panelPickLocations.Location = new System.Drawing.Point(12, 87);
			this.panelPickLocations.Name = "panelPickLocations";
			this.panelPickLocations.Padding = new System.Windows.Forms.Padding(2);
			this.panelPickLocations.Size = new System.Drawing.Size(600, 313);
			this.panelPickLocations.TabIndex = 0;
			// 
			// chkboxSelectAll
			// 
			this.chkboxSelectAll.AutoCheck = false;
			this.chkboxSelectAll.AutoSize = true;
			this.chkboxSelectAll.Checked = true;
			this.chkboxSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkboxSelectAll.Location = new System.Drawing.Point(6, 25);
			this.chkboxSelectAll.Name = "chkboxSelectAll";
			this.chkboxSelectAll.Size = new System.Drawing.Size(15, 14);
			this.chkboxSelectAll.TabIndex = 2;
			this.chkboxSelectAll.UseVisualStyleBackColor = true;
			this.chkboxSelectAll.Click += new System.EventHandler(this.ChkboxSelectAll_Click);
			// 
			// listviewFiles
			// 
			this.listviewFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listviewFiles.CheckBoxes = true;
			this.listviewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colheadName,
            this.colheadPath});
			this.listviewFiles.ContextMenuStrip = this.contextMenu;
			listViewGroupBak.Header = "Database Backup";
			listViewGroupBak.Name = "listViewGroupBak";
			listViewGroupBak.Tag = FileGroup.BAK_File;
			listViewGroupSQL.Header = "SQL Locations";
			listViewGroupSQL.Name = "listViewGroupSQL";
			listViewGroupSQL.Tag = FileGroup.SQL_Location;
			listViewGroupMDB.Header = "MS Access Locations";
			listViewGroupMDB.Name = "listViewGroupMDB";
			listViewGroupMDB.Tag = FileGroup.Access_Location;
			listViewGroupBVM4Data.Header = "BVM4Data Files";
			listViewGroupBVM4Data.Name = "listViewGroupBVM4Data";
			listViewGroupBVM4Data.Tag = FileGroup.BVM4Data_Files;
			listViewGroupUserFiles.Header = "User-Selected Files";
			listViewGroupUserFiles.Name = "listViewGroupUserFiles";
			listViewGroupUserFiles.Tag = FileGroup.User_Files;
			this.listviewFiles.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroupBak,
            listViewGroupSQL,
            listViewGroupMDB,
            listViewGroupBVM4Data,
            listViewGroupUserFiles});
			this.listviewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listviewFiles.LabelWrap = false;
			this.listviewFiles.Location = new System.Drawing.Point(0, 18);
			this.listviewFiles.Name = "listviewFiles";
			this.listviewFiles.ShowItemToolTips = true;
			this.listviewFiles.Size = new System.Drawing.Size(600, 295);
			this.listviewFiles.TabIndex = 1;
			this.listviewFiles.UseCompatibleStateImageBehavior = false;
			this.listviewFiles.View = System.Windows.Forms.View.Details;
			this.listviewFiles.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ListviewFiles_ItemChecked);
			// 
			// colheadName
			// 
			this.colheadName.Text = "      Location/File Name";
			this.colheadName.Width = 250;
			// 
			// colheadPath
			// 
			this.colheadPath.Text = "File Path";
			this.colheadPath.Width = 325;
			// 
			// labelPickFiles
			// 
			this.labelPickFiles.AutoSize = true;
			this.labelPickFiles.Location = new System.Drawing.Point(5, 2);
			this.labelPickFiles.Name = "labelPickFiles";
			this.labelPickFiles.Size = new System.Drawing.Size(271, 13);
			this.labelPickFiles.TabIndex = 0;
			this.labelPickFiles.Text = "Choose which BVM Locations and extra files to backup:";
			// 
			// picboxLogo
			// 
			this.picboxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.picboxLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picboxLogo.Image = global::DataBackupUtility.Properties.Resources.Logo;
			this.picboxLogo.Location = new System.Drawing.Point(200, 0);
			this.picboxLogo.Margin = new System.Windows.Forms.Padding(0);
			this.picboxLogo.Name = "picboxLogo";
			this.picboxLogo.Size = new System.Drawing.Size(200, 69);
			this.picboxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picboxLogo.TabIndex = 2;
			this.picboxLogo.TabStop = false;
			this.picboxLogo.Click += new System.EventHandler(this.PicboxLogo_Click);
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.Controls.Add(this.picboxLogo, 1, 0);
			this.tableLayoutPanel.Location = new System.Drawing.Point(12, 9);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(600, 69);
			this.tableLayoutPanel.TabIndex = 7;
			// 
			// btnAddFiles
			// 
			this.btnAddFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddFiles.Location = new System.Drawing.Point(12, 406);
			this.btnAddFiles.Name = "btnAddFiles";
			this.btnAddFiles.Size = new System.Drawing.Size(100, 23);
			this.btnAddFiles.TabIndex = 8;
			this.btnAddFiles.Text = "Add Files";
			this.btnAddFiles.UseVisualStyleBackColor = true;
			this.btnAddFiles.Click += new System.EventHandler(this.BtnAddFiles_Click);
			// 
			// btnAddDirectory
			// 
			this.btnAddDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddDirectory.Location = new System.Drawing.Point(118, 406);
			this.btnAddDirectory.Name = "btnAddDirectory";
			this.btnAddDirectory.Size = new System.Drawing.Size(100, 23);
			this.btnAddDirectory.TabIndex = 9;
			this.btnAddDirectory.Text = "Add Directory";
			this.btnAddDirectory.UseVisualStyleBackColor = true;
			this.btnAddDirectory.Click += new System.EventHandler(this.BtnAddDirectory_Click);
			// 
			// DataBackupUtility
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(624, 441);
			this.Controls.Add(this.btnAddDirectory);
			this.Controls.Add(this.panelPickLocations);
			this.Controls.Add(this.btnAddFiles);
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.panelProgress);
			this.Controls.Add(this.btnBackup);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "DataBackupUtility";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ELVOVEX Data Backup Utility";
			this.panelProgress.ResumeLayout(false);
			this.panelProgress.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			this.panelPickLocations.ResumeLayout(false);
			this.panelPickLocations.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picboxLogo)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
