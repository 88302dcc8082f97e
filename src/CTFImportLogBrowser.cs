/*
 * Lists CTF import log entries whose dates fall between a start and an end date, and lets the user
 * preview a report of that range or a contacts report for one chosen entry. Both constructors
 * build the designer controls first, then bind two date attributes to the date text boxes, then
 * set the help topic. The CTFImportLog process that supplies entries and reports is created only
 * on Load, so searching and the toolbar actions work only after the control has loaded. Search
 * fills the list and stores each log entity in its row's Tag, which the contacts report later
 * reads back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SYMETRO.UserInterfaces;
using SYMETRO.Processes;
using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces
{
	/// <summary>
	/// Summary description for CTFImportLogBrowser.
	/// </summary>
	public class CTFImportLogBrowser : BasicBrowserControl
	{
		/// <summary>
		/// Container for designer components such as the tooltip; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ToolBarButton toolBarButtonSave;

		private System.Windows.Forms.ColumnHeader columnHeaderDate;
		private System.Windows.Forms.ColumnHeader columnHeaderSchool;
		private System.Windows.Forms.ColumnHeader columnHeaderCode;
		private System.Windows.Forms.ColumnHeader columnHeaderFilename;
		private System.Windows.Forms.ColumnHeader columnHeaderPupils;
		private System.Windows.Forms.ColumnHeader columnHeaderPupilsAdded;
		private ToolBarButton toolBarButtonPrintLog;
		private TextBox textBoxStartDate;
		private TextBox textBoxEndDate;
		private Label labelStartDate;
		private Label labelEndDate;
		private System.Windows.Forms.ToolTip toolTipCTFImportLog;

		/// <summary>
		/// Created in the Load handler; it fills the log entity list and produces both reports.
		/// </summary>
		private SYMETRO.Processes.CTFImportLog hostedProcess;
		/// <summary>
		/// Bound to the start date text box; Search validates it, and its Value is passed to
		/// Populate and GenerateReport.
		/// </summary>
		public SYMETRO.Entities.DateAttribute StartDateAttribute;
        private System.Windows.Forms.ToolBarButton toolBarButtonContactReport;
		public SYMETRO.Entities.DateAttribute EndDateAttribute;
		///	<HostedProcessInformation>
		///		<Process Name="CTFImportLog"/>
		/// <Description>
		/// CTFImportLog Hosted Process is now called by Admin.CTFImports Hosted Process.
		/// This is required to save the imported information for every import of a CTF.
		///
		///
		/// </Description>
		public static string[] HostedProcessName()
		{
			// Returns a one-element array holding the simple type name of CTFImport, not
			// CTFImportLog, which Load creates.
			return new string[] {typeof(SYMETRO.Processes.CTFImport).Name};
		}



		/// <summary>
		/// InitializeComponent must run before CommonInitialisation, which writes to the date text
		/// boxes it creates.
		/// </summary>
		public CTFImportLogBrowser(string title)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			CommonInitialisation();
			this.Text = title;
			setupHelp();
		}

		public CTFImportLogBrowser()
		{
			InitializeComponent();
			CommonInitialisation();
			setupHelp();
		}

		/// <summary>
		/// Limits both dates to the date part of Cache.DBMinDate through Cache.DBMaxDate, rebuilt
		/// from year, month and day so that any time of day is dropped. Both dates default to
		/// today, so a first search lists only today's imports.
		/// </summary>
		private void CommonInitialisation()
		{
			StartDateAttribute = new DateAttribute(InformationDomainEnum.MustHaveValidValue);
			EndDateAttribute = new DateAttribute(InformationDomainEnum.MustHaveValidValue);
			StartDateAttribute.MinValue = new DateTime(Cache.DBMinDate.Year, Cache.DBMinDate.Month, Cache.DBMinDate.Day);
			StartDateAttribute.MaxValue = new DateTime(Cache.DBMaxDate.Year, Cache.DBMaxDate.Month, Cache.DBMaxDate.Day);
            EndDateAttribute.MinValue = new DateTime(Cache.DBMinDate.Year, Cache.DBMinDate.Month, Cache.DBMinDate.Day);
            EndDateAttribute.MaxValue = new DateTime(Cache.DBMaxDate.Year, Cache.DBMaxDate.Month, Cache.DBMaxDate.Day);
            StartDateAttribute.Value = DateTime.Today;
			textBoxStartDate.Text = StartDateAttribute.Value.ToShortDateString();
			EndDateAttribute.Value = DateTime.Today;
			textBoxEndDate.Text = EndDateAttribute.Value.ToShortDateString();
			textBoxStartDate.Attribute = StartDateAttribute;
			textBoxEndDate.Attribute = EndDateAttribute;
		}

		/// <summary>
		/// Preview stays disabled until a search returns at least one row.
		/// </summary>
		private void CTFLogBrowser_Load(object sender, System.EventArgs e)
		{
			hostedProcess = new SYMETRO.Processes.CTFImportLog();
			toolBarButtonPrintLog.Enabled = false;
			NeverHideBrowser = true;
			toolBarButtonView.Enabled = false;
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTFImportLogBrowser));
            this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSchool = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilename = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPupils = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPupilsAdded = new System.Windows.Forms.ColumnHeader();
            this.toolBarButtonPrintLog = new System.Windows.Forms.ToolBarButton();
            this.textBoxStartDate = new TextBox();
            this.textBoxEndDate = new TextBox();
            this.labelStartDate = new Label();
            this.labelEndDate = new Label();
            this.toolTipCTFImportLog = new System.Windows.Forms.ToolTip(this.components);
            this.toolBarButtonContactReport = new System.Windows.Forms.ToolBarButton();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Image")));
            this.labelTitle.ImageIndex = 7;
            this.labelTitle.Text = "View Import History Log";
            // 
            // toolBarRight
            // 
            this.toolBarRight.AutoSize = true;
            this.toolBarRight.Location = new System.Drawing.Point(526, 24);
            this.toolBarRight.Size = new System.Drawing.Size(106, 34);
            // 
            // toolBarButtonClose
            // 
            this.toolBarButtonClose.ImageIndex = 8;
            // 
            // toolBarLeft
            // 
            this.toolBarLeft.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonSave,
            this.toolBarButtonPrintLog,
            this.toolBarButtonContactReport});
            this.toolBarLeft.ButtonSize = new System.Drawing.Size(72, 22);
            this.toolBarLeft.Location = new System.Drawing.Point(0, 24);
            this.toolBarLeft.Size = new System.Drawing.Size(632, 26);
            this.toolBarLeft.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarLeft_ButtonClick);
            // 
            // toolBarButtonOpen
            // 
            this.toolBarButtonOpen.ImageIndex = 4;
            this.toolBarButtonOpen.Visible = false;
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 5;
            this.toolBarButtonPrint.Visible = false;
            // 
            // listViewBrowser
            // 
            this.listViewBrowser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDate,
            this.columnHeaderSchool,
            this.columnHeaderCode,
            this.columnHeaderFilename,
            this.columnHeaderPupils,
            this.columnHeaderPupilsAdded});
            this.listViewBrowser.Location = new System.Drawing.Point(2, 64);
            this.listViewBrowser.Size = new System.Drawing.Size(628, 124);
            this.listViewBrowser.TabIndex = 0;
            this.toolTipCTFImportLog.SetToolTip(this.listViewBrowser, "Import History Log Details");
            this.listViewBrowser.SelectedIndexChanged += new System.EventHandler(this.listViewBrowser_SelectedIndexChanged);
            this.listViewBrowser.Click += new System.EventHandler(this.listViewBrowser_Click);
            // 
            // toolBarButtonAdvancedSearch
            // 
            this.toolBarButtonAdvancedSearch.ImageIndex = 1;
            // 
            // toolBarButtonSearch
            // 
            this.toolBarButtonSearch.ImageIndex = 7;
            this.toolBarButtonSearch.ToolTipText = "Search for Import Log";
            // 
            // toolBarButtonMinimize
            // 
            this.toolBarButtonMinimize.ImageIndex = 25;
            // 
            // toolBarButtonHelp
            // 
            this.toolBarButtonHelp.ImageIndex = 13;
            // 
            // toolBarButtonNext
            // 
            this.toolBarButtonNext.ImageIndex = 12;
            this.toolBarButtonNext.Visible = false;
            // 
            // toolBarButtonPrevious
            // 
            this.toolBarButtonPrevious.ImageIndex = 11;
            this.toolBarButtonPrevious.Visible = false;
            // 
            // toolBarButtonLinks
            // 
            this.toolBarButtonLinks.ImageIndex = 14;
            this.toolBarButtonLinks.Visible = false;
            // 
            // toolBarButtonView
            // 
            this.toolBarButtonView.Enabled = false;
            this.toolBarButtonView.ImageIndex = 18;
            this.toolBarButtonView.Text = "Preview Report";
            this.toolBarButtonView.ToolTipText = "Preview Report";
            // 
            // toolBarButtonTools
            // 
            this.toolBarButtonTools.Enabled = false;
            this.toolBarButtonTools.ImageIndex = 21;
            // 
            // toolBarButtonDelete
            // 
            this.toolBarButtonDelete.ImageIndex = 19;
            // 
            // toolBarButtonNew
            // 
            this.toolBarButtonNew.ImageIndex = 2;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.SystemColors.Window;
            this.panelTop.Size = new System.Drawing.Size(632, 50);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.textBoxStartDate);
            this.panelBottom.Controls.Add(this.textBoxEndDate);
            this.panelBottom.Controls.Add(this.labelStartDate);
            this.panelBottom.Controls.Add(this.labelEndDate);
            this.panelBottom.Location = new System.Drawing.Point(0, 50);
            this.panelBottom.Size = new System.Drawing.Size(632, 190);
            this.panelBottom.TabIndex = 1;
            this.panelBottom.Controls.SetChildIndex(this.listViewBrowser, 0);
            this.panelBottom.Controls.SetChildIndex(this.labelEndDate, 0);
            this.panelBottom.Controls.SetChildIndex(this.labelStartDate, 0);
            this.panelBottom.Controls.SetChildIndex(this.textBoxEndDate, 0);
            this.panelBottom.Controls.SetChildIndex(this.textBoxStartDate, 0);
            // 
            // toolBarButtonSeparator1
            // 
            this.toolBarButtonSeparator1.Visible = false;
            // 
            // toolBarButtonSeparator2
            // 
            this.toolBarButtonSeparator2.Visible = false;
            // 
            // linksButton
            // 
            this.linksButton.BackColor = System.Drawing.SystemColors.Window;
            this.linksButton.ContextMenu = this.ContextMenuLink;
            this.linksButton.Location = new System.Drawing.Point(576, 27);
            this.linksButton.TabIndex = 17;
            this.linksButton.UseVisualStyleBackColor = false;
            // 
            // toolBarButtonSave
            // 
            this.toolBarButtonSave.Enabled = false;
            this.toolBarButtonSave.ImageIndex = 1;
            this.toolBarButtonSave.Name = "toolBarButtonSave";
            this.toolBarButtonSave.Text = "Save";
            this.toolBarButtonSave.ToolTipText = "Save the Log into a Disk File";
            this.toolBarButtonSave.Visible = false;
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.Width = 80;
            // 
            // columnHeaderSchool
            // 
            this.columnHeaderSchool.Text = "Sending School";
            this.columnHeaderSchool.Width = 260;
            // 
            // columnHeaderCode
            // 
            this.columnHeaderCode.Text = "School No";
            this.columnHeaderCode.Width = 100;
            // 
            // columnHeaderFilename
            // 
            this.columnHeaderFilename.Text = "Filename";
            this.columnHeaderFilename.Width = 200;
            // 
            // columnHeaderPupils
            // 
            this.columnHeaderPupils.Text = "No of Pupils in File";
            this.columnHeaderPupils.Width = 110;
            // 
            // columnHeaderPupilsAdded
            // 
            this.columnHeaderPupilsAdded.Text = "No of Pupils Added";
            this.columnHeaderPupilsAdded.Width = 110;
            // 
            // toolBarButtonPrintLog
            // 
            this.toolBarButtonPrintLog.ImageIndex = 18;
            this.toolBarButtonPrintLog.Name = "toolBarButtonPrintLog";
            this.toolBarButtonPrintLog.Text = "Preview";
            this.toolBarButtonPrintLog.ToolTipText = "Preview Report";
            // 
            // textBoxStartDate
            // 
            this.textBoxStartDate.Attribute = null;
            this.textBoxStartDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxStartDate.CausesValidation = false;
            this.textBoxStartDate.CurrentItem = -1;
            this.textBoxStartDate.Description = "";
            this.textBoxStartDate.Location = new System.Drawing.Point(96, 22);
            this.textBoxStartDate.Name = "textBoxStartDate";
            this.textBoxStartDate.ReadOnlyPermanently = false;
            this.textBoxStartDate.Size = new System.Drawing.Size(112, 20);
            this.textBoxStartDate.TabIndex = 7;
            this.toolTipCTFImportLog.SetToolTip(this.textBoxStartDate, "Start Date");
            this.textBoxStartDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CTFLogBrowser_KeyPress);
            // 
            // textBoxEndDate
            // 
            this.textBoxEndDate.Attribute = null;
            this.textBoxEndDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxEndDate.CausesValidation = false;
            this.textBoxEndDate.CurrentItem = -1;
            this.textBoxEndDate.Description = "";
            this.textBoxEndDate.Location = new System.Drawing.Point(424, 22);
            this.textBoxEndDate.Name = "textBoxEndDate";
            this.textBoxEndDate.ReadOnlyPermanently = false;
            this.textBoxEndDate.Size = new System.Drawing.Size(112, 20);
            this.textBoxEndDate.TabIndex = 9;
            this.toolTipCTFImportLog.SetToolTip(this.textBoxEndDate, "End Date");
            this.textBoxEndDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CTFLogBrowser_KeyPress);
            // 
            // labelStartDate
            // 
            this.labelStartDate.BackColor = System.Drawing.Color.Transparent;
            this.labelStartDate.Location = new System.Drawing.Point(40, 24);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.NoAlign = false;
            this.labelStartDate.NoEdit = false;
            this.labelStartDate.NoUIModify = false;
            this.labelStartDate.OriginalText = "Start Date";
            this.labelStartDate.Size = new System.Drawing.Size(56, 16);
            this.labelStartDate.TabIndex = 6;
            this.labelStartDate.Text = "Start Date";
            // 
            // labelEndDate
            // 
            this.labelEndDate.BackColor = System.Drawing.Color.Transparent;
            this.labelEndDate.Location = new System.Drawing.Point(371, 24);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.NoAlign = false;
            this.labelEndDate.NoEdit = false;
            this.labelEndDate.NoUIModify = false;
            this.labelEndDate.OriginalText = "End Date";
            this.labelEndDate.Size = new System.Drawing.Size(64, 16);
            this.labelEndDate.TabIndex = 8;
            this.labelEndDate.Text = "End Date";
            // 
            // toolBarButtonContactReport
            // 
            this.toolBarButtonContactReport.Enabled = false;
            this.toolBarButtonContactReport.ImageIndex = 18;
            this.toolBarButtonContactReport.Name = "toolBarButtonContactReport";
            this.toolBarButtonContactReport.Text = "Contacts Report";
            this.toolBarButtonContactReport.ToolTipText = "Report of Contacts imported by this CTF import";
            // 
            // CTFImportLogBrowser
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "CTFImportLogBrowser";
            this.Size = new System.Drawing.Size(632, 240);
            this.Load += new System.EventHandler(this.CTFLogBrowser_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region GUI EVENTS

		/// <summary>
		/// Each button is tested separately, so the order of these checks does not matter. The
		/// contacts report needs exactly one selected row, and the cast with as yields null if the
		/// row's Tag is not a log entity.
		/// </summary>
		private void toolBarLeft_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == toolBarButtonSearch)
			{
				Search();
			}
            if (e.Button == toolBarButtonPrintLog)
            {
                PreviewLogDetails();
            }
            if (e.Button == toolBarButtonContactReport &&
                listViewBrowser.SelectedItems.Count == 1)
            {
                hostedProcess.ContactReport(listViewBrowser.SelectedItems[0].Tag as SYMETRO.Entities.CTFImportLog);
            }
        }

        /// <summary>
        /// Only the Enter key (carriage return) acts: it searches and then auto-hides the browser.
        /// Every other key is left alone.
        /// </summary>
        private
        void CTFLogBrowser_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            if ("\r" != key.ToString())
                return;

            Search();
            AutoHideBrowser();
        }

        /// <summary>
        /// Any click on the list enables View, whether or not a row is selected.
        /// </summary>
        private void listViewBrowser_Click(object sender, System.EventArgs e)
        {
            toolBarButtonView.Enabled = true;
        }

        private void listViewBrowser_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolBarButtonContactReport.Enabled = listViewBrowser.SelectedItems.Count == 1;
        }

		#endregion
		/// <summary>
		/// If either date fails validation, a status error is shown and the list stays empty.
		/// Otherwise each entity becomes a row whose six values follow the column order: date,
		/// school name, code, file name, pupils in file, pupils added.
		/// </summary>
		public void Search()
		{
			// The list is cleared and the contacts report and print disabled before validation, so a
			// rejected date range leaves no rows from an earlier search.
			listViewBrowser.Items.Clear();
            toolBarButtonContactReport.Enabled = false;
            toolBarButtonPrintLog.Enabled = false;
            // validate the date
			ValidationError startDateError = textBoxStartDate.ValidateAttribute();
			ValidationError endDateError = textBoxEndDate.ValidateAttribute();
			if (startDateError != null || endDateError != null)
			{
				Cache.StatusMessage("Date range is not valid.", UserMessageEventEnum.Error);
				return;
			}
			hostedProcess.Populate(StartDateAttribute.Value, EndDateAttribute.Value);
			foreach (SYMETRO.Entities.CTFImportLog myLog in hostedProcess.CTFImportLogsEntitys)
			{
				string[] items = {myLog.EventDate.ToShortDateString(),
									 myLog.SchoolName,
									 myLog.SchoolCode,
									 myLog.Filename,
                                     myLog.PupilInFile.ToString(),
									 myLog.PupilAdded.ToString()};
				ListViewItem myListViewItem = new ListViewItem(items);
				// Keeps the entity itself on the row so that the contacts report can use it later.
				myListViewItem.Tag = myLog;
				listViewBrowser.Items.Add(myListViewItem);
			}
			if (listViewBrowser.Items.Count > 0)
			{
				toolBarButtonPrintLog.Enabled = true;
			}
		}

		/// <summary>
		/// Switches help to topic 9003 while the report is previewed. The report covers the
		/// attribute date range, not the rows already listed.
		/// </summary>
		public void PreviewLogDetails()
		{
            HelpFileName = "CTF.chm";
            HelpIndex = 9003;
			hostedProcess.GenerateReport(StartDateAttribute.Value, EndDateAttribute.Value);
		}

		#region Help

		/// <summary>
		/// Default help topic for this browser.
		/// </summary>
		private void setupHelp()
		{
            HelpFileName = "CTF.chm";
            HelpIndex = 9005;
		}

		#endregion
	}
}
