#pragma warning disable 1591

namespace SYMETRO.UserInterfaces
{
	partial class CTFExportLogDetail
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

        private ListView ListViewExportLog;
        private System.Windows.Forms.ColumnHeader columnHeaderSurname;
        private System.Windows.Forms.ColumnHeader columnHeaderForename;
        private System.Windows.Forms.ColumnHeader columnHeaderUPN;
        private System.Windows.Forms.ColumnHeader columnHeaderGender;
        private System.Windows.Forms.ColumnHeader columnHeaderDOB;
        private GroupBox groupBoxExportLogDetail;
        private System.Windows.Forms.ToolTip toolTipExportLogDetails;
        private System.Windows.Forms.ToolBarButton toolBarButtonPriview;


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.ListViewExportLog = new ListView();
            this.columnHeaderSurname = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderForename = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUPN = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGender = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDOB = new System.Windows.Forms.ColumnHeader();
            this.groupBoxExportLogDetail = new GroupBox();
            this.toolTipExportLogDetails = new System.Windows.Forms.ToolTip(this.components);
            this.toolBarButtonPriview = new System.Windows.Forms.ToolBarButton();
            this.pnlClient.SuspendLayout();
            this.groupBoxExportLogDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarRight
            // 
            this.toolBarRight.Location = new System.Drawing.Point(691, 26);
            this.toolBarRight.Name = "toolBarRight";
            this.toolBarRight.Size = new System.Drawing.Size(165, 26);
            // 
            // toolBarLeft
            // 
            this.toolBarLeft.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonPriview});
            this.toolBarLeft.Location = new System.Drawing.Point(0, 26);
            this.toolBarLeft.Name = "toolBarLeft";
            this.toolBarLeft.Size = new System.Drawing.Size(856, 26);
            this.toolBarLeft.TabStop = true;
            this.toolBarLeft.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarLeft_ButtonClick);
            this.toolBarButtonNew.Visible = false;
            this.toolBarButtonOpen.Visible = false;
            this.toolBarButtonSave.Visible = false;
            this.toolBarButtonSeperator.Visible = false;
            this.toolBarButtonUndo.Visible = false;
            this.toolBarButtonPrint.Visible = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(856, 24);
            this.labelTitle.Text = "View Export History Log";
            // 
            // LinkBar
            // 
            this.LinkBar.Location = new System.Drawing.Point(0, 52);
            this.LinkBar.Name = "LinkBar";
            this.LinkBar.Size = new System.Drawing.Size(856, 26);
            // 
            // pnlClient
            // 
            this.pnlClient.BackColor = System.Drawing.SystemColors.Window;
            this.pnlClient.Controls.Add(this.groupBoxExportLogDetail);
            this.pnlClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlClient.Location = new System.Drawing.Point(0, 78);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(856, 562);
            // 
            // toolBarButtonAddToFavourites
            // 
            this.toolBarButtonAddToFavourites.ImageIndex = 22;
            // 
            // toolBarButtonLinks
            // 
            this.toolBarButtonLinks.Visible = false;
            // 
            // toolBarButtonTools
            // 
            this.toolBarButtonTools.ImageIndex = 21;
            // 
            // toolBarButtonDelete
            // 
            this.toolBarButtonDelete.ImageIndex = 19;
            // 
            // linksButton
            // 
            this.linksButton.Name = "linksButton";
            // 
            // ListViewExportLog
            // 
            this.ListViewExportLog.Attribute = null;
            this.ListViewExportLog.AutoSort = true;
            this.ListViewExportLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListViewExportLog.CausesValidation = false;
            this.ListViewExportLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSurname,
            this.columnHeaderForename,
            this.columnHeaderUPN,
            this.columnHeaderGender,
            this.columnHeaderDOB});
            this.ListViewExportLog.CurrentItem = -1;
            this.ListViewExportLog.Description = "";
            this.ListViewExportLog.DrawAllItems = false;
            this.ListViewExportLog.Location = new System.Drawing.Point(16, 24);
            this.ListViewExportLog.Name = "ListViewExportLog";
            this.ListViewExportLog.NoEdit = false;
            this.ListViewExportLog.NoUIModify = false;
            this.ListViewExportLog.Size = new System.Drawing.Size(648, 464);
            this.ListViewExportLog.TabIndex = 1;
            this.ListViewExportLog.View = System.Windows.Forms.View.Details;
            this.ListViewExportLog.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListViewExportLog_ColumnClick);
            // 
            // columnHeaderSurname
            // 
            this.columnHeaderSurname.Text = "Preferred Surname";
            this.columnHeaderSurname.Width = 163;
            // 
            // columnHeaderForename
            // 
            this.columnHeaderForename.Text = "Preferred Forename";
            this.columnHeaderForename.Width = 163;
            // 
            // columnHeaderUPN
            // 
            this.columnHeaderUPN.Text = "UPN";
            this.columnHeaderUPN.Width = 160;
            // 
            // columnHeaderGender
            // 
            this.columnHeaderGender.Text = "Gender";
            // 
            // columnHeaderDOB
            // 
            this.columnHeaderDOB.Text = "DOB";
            this.columnHeaderDOB.Width = 100;
            // 
            // groupBoxExportLogDetail
            // 
            this.groupBoxExportLogDetail.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxExportLogDetail.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxExportLogDetail.BorderWidth = 1;
            this.groupBoxExportLogDetail.Controls.Add(this.ListViewExportLog);
            this.groupBoxExportLogDetail.DrawBorder = false;
            this.groupBoxExportLogDetail.Location = new System.Drawing.Point(8, 8);
            this.groupBoxExportLogDetail.Name = "groupBoxExportLogDetail";
            this.groupBoxExportLogDetail.NoEdit = false;
            this.groupBoxExportLogDetail.NoUIModify = false;
            this.groupBoxExportLogDetail.OriginalText = "Log Details";
            this.groupBoxExportLogDetail.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxExportLogDetail.Size = new System.Drawing.Size(680, 504);
            this.groupBoxExportLogDetail.TabIndex = 2;
            this.groupBoxExportLogDetail.TabStop = false;
            this.groupBoxExportLogDetail.Text = "Log Details";
            this.groupBoxExportLogDetail.TitleImage = ((ButtonImage)(-1));
            this.toolTipExportLogDetails.SetToolTip(this.groupBoxExportLogDetail, "Export History Log Details");
            // 
            // toolBarButtonPriview
            // 
            this.toolBarButtonPriview.Enabled = false;
            this.toolBarButtonPriview.ImageIndex = 18;
            this.toolBarButtonPriview.Text = "Preview";
            this.toolBarButtonPriview.ToolTipText = "Preview Export Log";
            // 
            // CTFExportLogDetail
            // 
            this.Name = "CTFExportLogDetail";
            this.Size = new System.Drawing.Size(856, 640);
            this.pnlClient.ResumeLayout(false);
            this.groupBoxExportLogDetail.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
#pragma warning restore 1591
