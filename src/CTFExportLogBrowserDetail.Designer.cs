#pragma warning disable 1591

namespace SYMETRO.UserInterfaces
{
	partial class CTFExportLogBrowserDetail
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
        private System.Windows.Forms.Splitter splitterBar;
        private SYMETRO.UserInterfaces.CTFExportLogDetail exportBasic;
        private SYMETRO.UserInterfaces.CTFLogBrowser exportBrowse;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.exportBrowse = new SYMETRO.UserInterfaces.CTFLogBrowser();
            this.splitterBar = new System.Windows.Forms.Splitter();
            this.exportBasic = new SYMETRO.UserInterfaces.CTFExportLogDetail();
            this.SuspendLayout();
            // 
            // linksButton
            // 
            this.linksButton.Name = "linksButton";
            // 
            // exportBrowse
            // 
            this.exportBrowse.BackColor = System.Drawing.SystemColors.Window;
            this.exportBrowse.Dock = System.Windows.Forms.DockStyle.Top;
            this.exportBrowse.Location = new System.Drawing.Point(0, 0);
            this.exportBrowse.Minimised = false;
            this.exportBrowse.Name = "exportBrowse";
            this.exportBrowse.NeverHideBrowser = false;
            this.exportBrowse.Size = new System.Drawing.Size(1000, 280);
            this.exportBrowse.TabIndex = 2;
            // 
            // splitterBar
            // 
            this.splitterBar.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.splitterBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterBar.Location = new System.Drawing.Point(0, 280);
            this.splitterBar.Name = "splitterBar";
            this.splitterBar.Size = new System.Drawing.Size(1000, 8);
            this.splitterBar.TabIndex = 3;
            this.splitterBar.TabStop = false;
            // 
            // exportBasic
            // 
            this.exportBasic.BackColor = System.Drawing.SystemColors.Window;
            this.exportBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportBasic.ExtendWindowDynamicallyForLinkBarHyperlinks = true;
            this.exportBasic.Location = new System.Drawing.Point(0, 288);
            this.exportBasic.Name = "exportBasic";
            this.exportBasic.Size = new System.Drawing.Size(1000, 408);
            this.exportBasic.TabIndex = 4;
            // 
            // CTFExportLogBrowserDetail
            // 
            this.Controls.Add(this.exportBasic);
            this.Controls.Add(this.splitterBar);
            this.Controls.Add(this.exportBrowse);
            this.Name = "CTFExportLogBrowserDetail";
            this.Size = new System.Drawing.Size(1000, 696);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
#pragma warning restore 1591
