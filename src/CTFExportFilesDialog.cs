/*
 * Shows, after an export, the names of the created CTF files in a one-column details list inside a
 * group box on the inherited dialog layout. InitializeComponent builds the controls, and callers
 * then pass the file names to Display.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SYMETRO.Entities;


namespace SYMETRO.UserInterfaces
{
	/// <summary>
	/// Export CTF Files dialog box
	/// </summary>
	public class CTFExportFilesDialog : SYMETRO.UserInterfaces.AbstractDialogWindow
	{
		private SYMETRO.UserInterfaces.GroupBox groupBoxDestination;
		private System.Windows.Forms.ColumnHeader columnHeader;
		private SYMETRO.ListView ListViewExportFiles;
		private System.Windows.Forms.ColumnHeader columnHeaderFilename;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CTFExportFilesDialog()
		{
			// This must run before Display, because it creates the list view that Display fills.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lists the exported files.
		/// </summary>
		/// <param name="exportedFiles"></param>
		public void Display(ArrayList exportedFiles)
		{			
			// Each entry is cast to string, so a non-string element throws. Rows are appended, so
			// a second call adds the names again rather than replacing them.
			foreach (string filename in exportedFiles)
			{
				ListViewItem newItem = new ListViewItem(filename);
				ListViewExportFiles.Items.Add(newItem);
			}
		}

		protected override void OnLoad(EventArgs args)
		{
			base.OnLoad(args);
		}				

		private void setupDialog()
		{
		    
		}


        #region Designer
		// Required method for Designer support - do not modify
		private void InitializeComponent()
		{
            this.groupBoxDestination = new SYMETRO.UserInterfaces.GroupBox();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.ListViewExportFiles = new SYMETRO.ListView();
            this.columnHeaderFilename = new System.Windows.Forms.ColumnHeader();
            this.pnlClient.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.panelWorkspace.SuspendLayout();
            this.groupBoxDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlClient
            // 
            this.pnlClient.BackColor = System.Drawing.SystemColors.Window;
            this.pnlClient.Controls.Add(this.groupBoxDestination);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(376, 211);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.SystemColors.Window;
            this.pnlButtons.Location = new System.Drawing.Point(0, 211);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(376, 40);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Location = new System.Drawing.Point(295, 8);
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.Window;
            this.btnOk.Location = new System.Drawing.Point(214, 8);
            this.btnOk.Name = "btnOk";
            // 
            // statusBar
            // 
            this.statusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.246358F);
            this.statusBar.Location = new System.Drawing.Point(0, 251);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(376, 22);
            // 
            // panelWorkspace
            // 
            this.panelWorkspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.246358F);
            this.panelWorkspace.Name = "panelWorkspace";
            this.panelWorkspace.Size = new System.Drawing.Size(376, 251);
            // 
            // groupBoxDestination
            // 
            this.groupBoxDestination.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxDestination.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxDestination.BorderWidth = 1;
            this.groupBoxDestination.Controls.Add(this.ListViewExportFiles);
            this.groupBoxDestination.DrawBorder = false;
            this.groupBoxDestination.LargeImage = false;
            this.groupBoxDestination.Location = new System.Drawing.Point(8, 8);
            this.groupBoxDestination.Name = "groupBoxDestination";
            this.groupBoxDestination.NoEdit = false;
            this.groupBoxDestination.NoUIModify = false;
            this.groupBoxDestination.OriginalText = "Export complete.  CTF file(s) created:";
            this.groupBoxDestination.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxDestination.Size = new System.Drawing.Size(360, 192);
            this.groupBoxDestination.TabIndex = 3;
            this.groupBoxDestination.TabStop = false;
            this.groupBoxDestination.Text = "Export complete.  CTF file(s) created:";
            this.groupBoxDestination.TitleImage = SYMETRO.UserInterfaces.ButtonImage.None;
            // 
            // columnHeader
            // 
            this.columnHeader.Text = "";
            // 
            // ListViewExportFiles
            // 
            this.ListViewExportFiles.Attribute = null;
            this.ListViewExportFiles.AutoSort = true;
            this.ListViewExportFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListViewExportFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFilename});
            this.ListViewExportFiles.CurrentItem = ((object)(-1));
            this.ListViewExportFiles.Description = "";
            this.ListViewExportFiles.DrawAllItems = false;
            this.ListViewExportFiles.Location = new System.Drawing.Point(16, 32);
            this.ListViewExportFiles.Name = "ListViewExportFiles";
            this.ListViewExportFiles.NoEdit = false;
            this.ListViewExportFiles.NoUIModify = false;
            this.ListViewExportFiles.Size = new System.Drawing.Size(336, 144);
            this.ListViewExportFiles.TabIndex = 0;
            this.ListViewExportFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderFilename
            // 
            this.columnHeaderFilename.Text = "Filename";
            this.columnHeaderFilename.Width = 300;
            // 
            // CTFExportFilesDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(376, 273);
            this.Name = "CTFExportFilesDialog";
            this.Text = "CTFExportFilesDialog";
            this.pnlClient.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.panelWorkspace.ResumeLayout(false);
            this.groupBoxDestination.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
