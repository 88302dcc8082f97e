/*
 * Shows the students recorded in one export log entry and produces a sorted report of them.
 * DisplayStudents stores the date range, has the detail process load the entry for the given IID,
 * and lists each record, which also enables the Preview button. Column clicks only record which
 * column and direction the report should use. Preview then has the browse process load the date
 * range, builds a pupil table and a one-row destination table from the detail process, sorts the
 * pupil table and hands both tables to GenerateReport. Both processes are created in the Load
 * handler, so DisplayStudents and Preview need the control to have loaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using SYMETRO.Entities;
using SYMETRO.Processes;

namespace SYMETRO.UserInterfaces
{
	public partial class CTFExportLogDetail : BasicDetailControl
	{
		/// <summary>
		/// Defines entities to which this GUI is allowed to connect & the action allowed in each case.
		/// </summary>
		/// <remarks>e.g. {SourceEntity.Activity.View, SourceEntity.Pupil.Search }. </remarks>
		new public static string[]		HostedProcessName()
		{
			// The single entry is the type name of DetailCTFLog, the process this display belongs
			// to.
			return new string[]
				{
					// These are the processes using this display
					typeof(SYMETRO.Processes.DetailCTFLog).Name
				};
		}

        #region Instance variables
        /// <summary>
        /// Column of pupilTable that the report sorts on; it starts as name, so a list with no
        /// column clicked is reported by name ascending.
        /// </summary>
        private string m_SortBy = "name";
        /// <summary>
        /// Sort direction text, either ASC or DESC, appended to m_SortBy.
        /// </summary>
        private string m_OrderBy = "ASC";
        /// <summary>
        /// Current direction for the toggle; its default is SortOrder.None, so the first click
        /// gives ascending.
        /// </summary>
        private SortOrder m_sortOrder;
        /// <summary>
        /// Last column the toggle applied to; because it starts empty, the first click on any
        /// column counts as a new column.
        /// </summary>
        private string m_checkColumn = "";
        /// <summary>
        /// Set by DisplayStudents and read by Preview, so both dates are null until a student has
        /// been displayed.
        /// </summary>
        private SYMETRO.Entities.DateAttribute startDateAttribute;
        private SYMETRO.Entities.DateAttribute endDateAttribute;
        /// <summary>
        /// Created in loader rather than in the constructors, so both exist only after the Load
        /// event.
        /// </summary>
        private SYMETRO.Processes.DetailCTFLog detailProcess;
        private SYMETRO.Processes.BrowseCTFLog browseProcess;
        #endregion
        #region Constructors, Destructors & Loader
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>Always defines Basic that owns it.</remarks>
        public CTFExportLogDetail(string title)
        {
            // Required for Windows Form Designer support.

            InitializeComponent();

            // Sets the title before Load; the browser's resetDetailControl uses this constructor.
            this.Text = title;
            // Event handler.
            this.Load += new EventHandler(loader);
            this.setupHelp();
        }

        /// <summary>
        /// Same as the titled constructor, except that Text is left unset.
        /// </summary>
        public CTFExportLogDetail()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Event handler.
            this.Load += new EventHandler(loader);
            this.setupHelp();
        }

        /// <summary>
        /// Runs on Load outside the designer. It stretches the toolbar, title and link bar to the
        /// control's width, sizes the client panel to the space below and right of its position,
        /// and creates the two processes.
        /// </summary>
        private void loader(object sender, EventArgs args)
        {
            // Size controls correctly.
            if (!this.DesignMode)
            {
                this.toolBarLeft.Width = Width - this.toolBarLeft.Left;
                this.labelTitle.Width = Width - this.labelTitle.Left;

                this.LinkBar.Width = Width - this.LinkBar.Left;
                this.LinkBar.Configure();

                // Example: at the designed size of 856 by 640, with pnlClient at (0, 78), the
                // panel becomes 856 by 562.
                this.pnlClient.Size = new Size(Width - this.pnlClient.Left, Height - this.pnlClient.Top);
                this.detailProcess = new DetailCTFLog();
                this.browseProcess = new BrowseCTFLog();

                // Shows Close and hides the pin button, so this pane offers close rather than pin.
                this.toolBarButtonClose.Visible = true;
                this.toolBarButtonPinned.Visible = false;
            }
        }
        #region Common Initialisation - to write code once
        /// <summary>
        /// CommonInitialisation part of constructors
        /// </summary>
        private void CommonInitialisation()
        {
            //Section 3d - key to structure - stops any modification if allowed
            this.ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;
        }
        #endregion

        /// <summary>
        /// Destructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region View student's details 
        /// <summary>
        /// Method to load list view in the detail, to show selected student's details
        /// </summary>
        public void DisplayStudents(IIDEntity iid, DateAttribute dtStartDate, DateAttribute dtEndDate)
        {
            // Dates are kept only for Preview; the list itself comes from the IID alone.
            this.startDateAttribute = dtStartDate;
            this.endDateAttribute = dtEndDate;

            // Needs Load to have run first, since detailProcess is created there.
            this.detailProcess.Populate(iid);
            //Populate the form.
            this.fillListView();

        }

        /// <summary>
        /// List View to display information is filled here
        /// </summary>
        private void fillListView()
        {
            // Clears first, so a second student replaces the previous list instead of adding to
            // it.
            this.ListViewExportLog.Items.Clear();
                
            foreach (CTFLogDetail std in this.detailProcess.LogEventCollection)
            {
                // Only the first ten characters of Dob are shown, so a Dob string shorter than ten
                // characters throws. Each item keeps its record in Tag.
                ListViewItem studentItem = new ListViewItem(new string[] { std.Surname, std.Forename, std.Upn, std.Gender, std.Dob.Substring(0, 10) });
                studentItem.Tag = std;
                this.ListViewExportLog.Items.Add(studentItem);
            }
            // Enabled even when the collection is empty, so Preview can run with no pupil rows.
            toolBarButtonPriview.Enabled = true;
        }

        #endregion
        #region Set help file and index
        /// <summary>
        /// Help starts at index 9006; PreviewLogDetails switches it to 9003, and nothing here sets
        /// it back.
        /// </summary>
        private void setupHelp()
        {
            this.HelpFileName = "CTF.chm";
            this.HelpIndex = 9006;
        }
        #endregion
        #region Event handlers
        private void toolBarLeft_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Only the Preview button is handled; other clicks on the left toolbar do nothing in
            // this method.
            if (e.Button == toolBarButtonPriview)
            {
                PreviewLogDetails();
            }
        }
        #region Sort data based on column click event
        /// <summary>
        /// Make sure form's sort column - m_sortBy and m_orderBy are correct.
        /// </summary>  
        private void ListViewExportLog_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            // Maps the clicked column to a pupilTable column. Surname and Forename both map to
            // name, the report's single name column, so clicking one after the other toggles the
            // direction instead of restarting at ascending.
            switch (e.Column)
            {
                case 0://Surname               
                    this.m_SortBy = "name";
                    break;
                case 1://Forename
                  
                    this.m_SortBy = "name";
                    break;
                case 2://UPN
                   
                    this.m_SortBy = "unique_pupil_no";
                    break;
                case 3://Gender
                  
                    this.m_SortBy = "gender";
                    break;
                case 4://DOB
                   
                    this.m_SortBy = "dob";
                    break;
                default://Name
                  
                    this.m_SortBy = "name";
                    break;
            }
            // A different column resets the direction so that it starts ascending.
            if (this.m_checkColumn != this.m_SortBy)
            {
                this.m_checkColumn = this.m_SortBy;
                this.m_sortOrder = SortOrder.None;             
            }
          
            // Trace: the first click on UPN gives unique_pupil_no ASC, a second click gives DESC,
            // and a third gives ASC again, since Descending falls to default. The list view itself
            // is not re-sorted here; the choice takes effect at the next preview.
            switch (this.m_sortOrder)
            {
                case SortOrder.Ascending:               
                   this.m_sortOrder = SortOrder.Descending;
                   this.m_OrderBy = "DESC";
                   break;

                default:             
                    this.m_sortOrder = SortOrder.Ascending;
                    this.m_OrderBy = "ASC";
                    break;
            }
           
        }
        #endregion
        #endregion
        #region generate report
        /// <summary>
        /// Preview Log details
        /// </summary>
        public void PreviewLogDetails()
        {
            this.HelpFileName = "CTF.chm";
            this.HelpIndex = 9003;
            // An unset date (DateTime.MinValue) is replaced by today.
            if (this.startDateAttribute.Value == DateTime.MinValue)
            {
                // Writes back into the stored attributes, so later previews see today's date
                // instead of the unset value.
                startDateAttribute.Value = DateTime.Today;
            }
            if (this.endDateAttribute.Value == DateTime.MinValue)
            {
                endDateAttribute.Value = DateTime.Today;
            }

            // startDateAttribute and endDateAttribute are null unless DisplayStudents ran first.
            this.browseProcess.Populate(startDateAttribute.Value, endDateAttribute.Value);
            //Fill the 2 tables with data
            DataTable pupilTable = new DataTable();
            DataTable destinationTable = new DataTable();
            // getDataForReport adds the columns itself, so both tables must start with no columns,
            // or the duplicate names throw.
            getDataForReport(pupilTable, destinationTable);
            //Sort the table
            DataView view = pupilTable.DefaultView;
            // m_SortBy must name a column of pupilTable. "dob" is a DateTime column, so it sorts by
            // date, not as text. For example, after two clicks on DOB this is "dob DESC".
            view.Sort = this.m_SortBy + " " + this.m_OrderBy;
            // ToTable copies the rows in view order, so the report receives them already sorted.
            pupilTable = view.ToTable();
   

            //send a data table to browse process
            this.browseProcess.GenerateReport(pupilTable, destinationTable);
        }
        /// <summary>
        /// Method to create the tables to pass to report
        /// </summary>
        private void getDataForReport(DataTable pupilTable, DataTable destinationTable)
        {
             // Columns are added in the order deleted, name, unique_pupil_no, dob, gender, which
             // need not match the list view's column order.
             DataColumn column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "deleted";
             pupilTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "name";
             pupilTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "unique_pupil_no";
             pupilTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.DateTime");
             column.ColumnName = "dob";
             pupilTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "gender";
             pupilTable.Columns.Add(column);

             // One row per record in the same collection the list view showed, so the report and
             // the list hold the same students.
             foreach (CTFLogDetail std in this.detailProcess.LogEventCollection)
             {

                 DataRow row;
                 row = pupilTable.NewRow();
                 row["name"] = std.Name;
                 row["unique_pupil_no"] = std.Upn;
                 // Dob is a string here; storing it in the DateTime column converts it, so a Dob
                 // that does not parse as a date throws.
                 row["dob"] = std.Dob;
                 row["gender"] = std.Gender;
                 row["deleted"] = std.Deleted;     
                 pupilTable.Rows.Add(row);

             }
             // destinationTable gets nine string columns for the school's details.
             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "dest_lea_number";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "dest_school_number";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "address";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "post_code";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "telephone_no";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "fax_number";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "email_address";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "filename";
             destinationTable.Columns.Add(column);

             column = new DataColumn();
             column.DataType = System.Type.GetType("System.String");
             column.ColumnName = "lea_school_name";
             destinationTable.Columns.Add(column);

             
                 // destinationTable always gets exactly one row, holding the destination school's details.
                 DataRow destinationRow;
                 destinationRow = destinationTable.NewRow();
                 // Every value comes from detailProcess.SchoolDetail, as loaded by the last
                 // Populate call.
                 destinationRow["dest_lea_number"] = detailProcess.SchoolDetail.LeaNumber;
                 destinationRow["dest_school_number"] = detailProcess.SchoolDetail.SchoolNumber;
                 destinationRow["address"] = detailProcess.SchoolDetail.Address;
                 destinationRow["post_code"] = detailProcess.SchoolDetail.PostCode;
                 destinationRow["telephone_no"] = detailProcess.SchoolDetail.TelephoneNumber;
                 destinationRow["fax_number"] = detailProcess.SchoolDetail.FaxNumber;
                 destinationRow["email_address"] = detailProcess.SchoolDetail.EmailAddress;
                 destinationRow["filename"] = detailProcess.SchoolDetail.FileName;
                 destinationRow["lea_school_name"] = detailProcess.SchoolDetail.LeaSchoolName;
                 destinationTable.Rows.Add(destinationRow);

        }
        #endregion
    }

}
