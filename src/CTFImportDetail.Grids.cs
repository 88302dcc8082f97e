/*
 * Drives the grids, list views, tooltips and import steps of a detail control for importing CTF
 * files, working against one hosted process object that owns the import settings, enrolment
 * entities and pre-admission groups. Checkboxes and text boxes are bound to attributes of that
 * process's import info entity; changing the effective date re-checks mandatory fields and enables
 * or disables the import controls. Search and Save go through the same unsaved-data check and save
 * path, so edits are never dropped without asking the user. One tooltip component is shared by
 * several handlers, and its Tag records the text currently shown so each handler can tell whether
 * to show, re-show or hide it. The two transform methods read the source XML, choose a match tag
 * and pre-admission group from the admission type, and hand everything to the hosted process; the
 * classic path imports inside a database transaction that is rolled back on failure.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SYMETRO.Entities;
using SYMETRO.Processes;
using System.ComponentModel;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;
using System.IO;
using DevExpress.XtraEditors;

namespace SYMETRO.UserInterfaces
{
	/// <summary>
	/// Summary description for cTFImportDetail.
	/// </summary>
	public partial class CTFImportDetail : BasicDetailControl
	{
        /// <summary>
        /// Runs for every enrolment toolbar click but acts only on the Save button; after a Yes
        /// answer it saves through the hosted process, detaches the grid attribute and disables
        /// Save again, so Save stays off until dataChanged sees new edits.
        /// </summary>
        private void ToolBarEnroll_Click(Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // If Save clicked
            if (toolBarButtonEnrollmentStatusSave == e.Button)
            {
                // Button2 (No) is the default button, so pressing Enter on the prompt does not
                // save.
                DialogResult buttonResult = MessageBox.Show(MSG_VERIFICATION, Cache.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (buttonResult == DialogResult.Yes)
                {
                    hostedProcess.SaveEnrollmentDetails();
                    gridControlEnrollmentStatus.Attribute = null;
                    toolBarButtonEnrollmentStatusSave.Enabled = false;
                    Cache.StatusMessage(MSG_SAVED, UserMessageEventEnum.ControlledInformation);
                }
            }
        }

        /// <summary>
        /// Schema validation callback that only records failures: each message is appended as
        /// "Error: &lt;message&gt;" followed by CRLF, so two errors give two lines. It never sets
        /// isValidated back to true, so both fields must be reset before a new validation run, or
        /// earlier errors carry over.
        /// </summary>
        private void ValidateSchema(Object sender, ValidationEventArgs vea)
        {
            xmlValidationErrors = xmlValidationErrors + "Error: " + vea.Message.ToString() + "\r\n";
            isValidated = false;
        }

       
        /// <summary>
        /// Resizing matters here only while the exception log is visible; a hidden log box is not
        /// laid out again.
        /// </summary>
        private void groupBoxMatch_SizeChanged(object sender, EventArgs e)
        {
            if (groupBoxExceptionLog.Visible == true)
            {
                this.reconfigureGroupBoxes(this.groupBoxExceptionLog);
            }
        }

        /// <summary>
        /// Hooked only to the effective date attribute in bindControlsToAttributes, so changes to
        /// that value, and to no other bound value, re-run the mandatory-field check and switch the
        /// import controls on or off.
        /// </summary>
        private void Attribute_AttributeValueChanged(object sender, AttributeValueChangedEventArgs args)
        {
            enableDisableImportControls(validateMandataryFields());
        }

        /// <summary>
        /// Method to handle changes detected in the underyling data
        /// </summary>
        private void dataChanged()
        {
            // Save is enabled exactly when the enrolment entities report changes, and is turned
            // off again as soon as they no longer do.
            toolBarButtonEnrollmentStatusSave.Enabled = hostedProcess.EnrollmentsEntitys.Changed();
        }
        #region populate_bind

        /// <summary>
        /// The last thing to happen whenever a new list is fetched
        /// </summary>
        private void bindControlsToAttributes()
        {
            this.checkBoxAttendance.Attribute = this.hostedProcess.ImportInfoEntity.AttendanceAttribute;
            this.checkBoxBasicDetails.Attribute = this.hostedProcess.ImportInfoEntity.BasicDetailsAttribute;
            this.checkBoxContacts.Attribute = this.hostedProcess.ImportInfoEntity.ContactsAttribute;
            this.checkBoxLookedAfter.Attribute = this.hostedProcess.ImportInfoEntity.LookedAfterAttribute;
            this.checkBoxSchoolHistory.Attribute = this.hostedProcess.ImportInfoEntity.SchoolHistoryAttribute;
            this.checkBoxSenHistory.Attribute = this.hostedProcess.ImportInfoEntity.SenHistoryAttribute;
            this.checkBoxStageAssessments.Attribute = this.hostedProcess.ImportInfoEntity.StageAssessmentsAttribute;
            this.checkBoxOverwriteAssessment.Attribute = this.hostedProcess.ImportInfoEntity.OverwriteStageAssessmentsAttribute;
            this.checkBoxStageExcludeKS1.Attribute = this.hostedProcess.ImportInfoEntity.ExcludeKeyStage1AssessmentsAttribute;
            this.checkBoxStudentAddress.Attribute = this.hostedProcess.ImportInfoEntity.StudentAddressAttribute;
            this.checkBoxWelshDetails.Attribute = this.hostedProcess.ImportInfoEntity.WelshDetailsAttribute;
            this.textBoxFileLocation.Attribute = this.hostedProcess.ImportInfoEntity.ImportFileAttribute;
            this.textBoxDataDescriptor.Attribute = this.hostedProcess.ImportInfoEntity.DataDescriptorAttribute;
            this.textBoxEffectiveDate.Attribute = this.hostedProcess.ImportInfoEntity.EffectiveDateAttribute;
            // Subscribes to whatever attribute object was just bound; a rebind to a new entity
            // hooks the new object, so only the current effective date drives revalidation.
            textBoxEffectiveDate.Attribute.AttributeValueChanged += new AttributeValueChangedHandler(Attribute_AttributeValueChanged);
            checkBoxNIContainer.Attribute = this.hostedProcess.ImportInfoEntity.NiContainerAttribute;

            checkBoxFSMHistory.Attribute = this.hostedProcess.ImportInfoEntity.FSMHistoryAttribute;
            checkBoxProgrammeOfStudy.Attribute = this.hostedProcess.ImportInfoEntity.ProgrammeOfStudyAttribute;
            checkBoxExternalExamResults.Attribute = this.hostedProcess.ImportInfoEntity.ExternalExamResultsAttribute;
		}

        /// <summary>
        /// When checkDataChange returns false (the user cancelled, or chose Yes while the data was
        /// invalid), nothing is loaded and the control keeps its current data. Otherwise the
        /// process is repopulated for the entity, the context menu is pointed at it, and populate
        /// sets the menu's source type.
        /// </summary>
        public void Search(IIDEntity entity)
        {
            if (checkDataChange())
            {
                hostedProcess.Populate(entity);
                this.ContextMenuLink.CurrentEntity = entity;
                populate();
            }
        }

        #endregion populate_bind

        #region Updating
        private bool Valid()
        {
            return hostedProcess.Valid();
        }

        /// <summary>
        /// Returns true when nothing has changed, when the user chooses No to discard the edits, or
        /// when the user chooses Yes and the data passes validation and is saved. It returns false
        /// for Cancel and for Yes with invalid data, which callers take as "stop here".
        /// </summary>
        private bool checkDataChange()
        {
            bool result = true;

            if (hostedProcess.Changed())
            {
                // The prompt offers Yes, No and Cancel; any other result leaves result at true.
                DialogResult clickedButton = Utilities.AskUnsavedData();

                switch (clickedButton)
                {
                    // Yes saves valid data; the first validation message is shown, and the search
                    // stops while the data is invalid.
                    case DialogResult.Yes:
                        if (!Valid())
                        {
                            Cache.StatusMessage(InterfaceManager.Validate().Item(0).Message, UserMessageEventEnum.ImportantInformation);
                            result = false;
                        }
                        else
                        {
                            // Only the enrolment details are saved on this path, the same call the
                            // Save toolbar button makes.
                            hostedProcess.SaveEnrollmentDetails();
                        }
                        break;
                    // Cancel keeps the unsaved edits on screen and stops the caller from loading
                    // anything else.
                    case DialogResult.Cancel:
                        result = false;
                        break;
                    case DialogResult.No:
                        //NOP
                        break;
                }
            }

            return result;
        }
        #endregion Updating

        private void populate()
        {
            // Without enrolment entities the context menu gets source type NONE; otherwise it gets
            // 4.
            if (hostedProcess.EnrollmentsEntitys == null)
            {
                this.ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;
            }
            else
            {
                this.ContextMenuLink.SourceEntityType = 4;
            }
        }

        private void setupHelp()
        {
            this.HelpFileName = "CTF.chm";
            this.HelpIndex = 9001;
        }

        /// <summary>
        /// Reuses the maintained list view's New and Edit buttons as Save and Print and hides
        /// Delete. Each relabelled button is passed to UITextChanged right after its text changes,
        /// and image indices 3 and 5 refer to imageListStandard, which is assigned to the toolbar
        /// just below.
        /// </summary>
        private void initializeExceptionGrid()
        {
            maintainedListViewException.DeleteItemButton.Visible = false;
            maintainedListViewException.NewItemButton.Text = "Save";
            maintainedListViewException.toolBarVertical.UITextChanged(maintainedListViewException.NewItemButton);
            maintainedListViewException.NewItemButton.ImageIndex = 3;
            maintainedListViewException.EditItemButton.Text = "Print";
            maintainedListViewException.toolBarVertical.UITextChanged(maintainedListViewException.EditItemButton);
            maintainedListViewException.EditItemButton.ImageIndex = 5;
            maintainedListViewException.toolBarVertical.ImageList = this.imageListStandard;
            ColumnHeader columnUPN = new ColumnHeader();
            ColumnHeader columnSurname = new ColumnHeader();
            ColumnHeader columnForename = new ColumnHeader();
            ColumnHeader columnGender = new ColumnHeader();
            ColumnHeader columnDob = new ColumnHeader();
            ColumnHeader columnDescription = new ColumnHeader();
            // Column captions go through Cache.UserInterfaceLabel, so the shown text can differ
            // from these keys.
            columnUPN.Text = Cache.UserInterfaceLabel("UPN");
            columnSurname.Text = Cache.UserInterfaceLabel("Preferred Surname");
            columnForename.Text = Cache.UserInterfaceLabel("Preferred Forename");
            columnGender.Text = Cache.UserInterfaceLabel("Gender");
            columnDob.Text = Cache.UserInterfaceLabel("Date of Birth");
            columnDescription.Text = Cache.UserInterfaceLabel("Error Description");
            // Fixed widths add up to 756 pixels across the six columns, and the error description
            // takes 299 of them.
            columnUPN.Width = 100;
            columnSurname.Width = 107;
            columnForename.Width = 107;
            columnGender.Width = 67;
            columnDob.Width = 76;
            columnDescription.Width = 299;
            // Columns are cleared before being added, so a second call rebuilds the six columns
            // and does not duplicate them.
            maintainedListViewException.ClearColumns();
            maintainedListViewException.AddColumn(columnUPN);
            maintainedListViewException.AddColumn(columnSurname);
            maintainedListViewException.AddColumn(columnForename);
            maintainedListViewException.AddColumn(columnGender);
            maintainedListViewException.AddColumn(columnDob);
            maintainedListViewException.AddColumn(columnDescription);
            // Clicks on the relabelled Save and Print buttons are routed to
            // ToolBarException_Click.
            maintainedListViewException.ToolBarButtonClicked +=
                new ToolBarButtonClickEventHandler(ToolBarException_Click);
            
            // Only movement over the inner list view can show the exception tooltip. Moving over
            // the wrapper control, entering the client panel or leaving the exception group box
            // hides it, so the tooltip never outlives the pointer leaving the list.
            this.maintainedListViewException.listViewMaintained.MouseMove += new MouseEventHandler(listViewMaintained_MouseMove);
            this.maintainedListViewException.MouseMove += new MouseEventHandler(maintainedListViewException_MouseMove);
            this.pnlClient.MouseEnter += new EventHandler(pnlClient_MouseEnter);
            this.groupBoxExceptionLog.MouseLeave += new EventHandler(groupBoxExceptionLog_MouseLeave);
        }
        private void groupBoxExceptionLog_MouseLeave(object sender, EventArgs e)
        {
            hideToolTipForException();
        }
        /// <summary>
        /// Sets up the enrolment toolbar with a generated image list; index 3 refers to that list.
        /// Save starts disabled, and only dataChanged turns it on once the enrolment entities
        /// report changes.
        /// </summary>
        private void initializeEnrollmentGrid()
        {

            toolBarEnrollmentStatus.Appearance = ToolBarAppearance.Flat;            
            gridControlEnrollmentStatus.BackColor = UserInterfaceConfiguration.ControlBackColour;                        
            toolBarButtonEnrollmentStatusSave.Visible = true;
            toolBarButtonEnrollmentStatusSave.Enabled = false;
            gridControlEnrollmentStatus.MultiRowSelect = true;
            toolBarEnrollmentStatus.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarEnroll_Click);
            toolBarEnrollmentStatus.ImageList = CheckBoxListViewImages.CreateImageList();
            toolBarButtonEnrollmentStatusSave.ImageIndex = 3;
            toolBarButtonEnrollmentStatusSave.Enabled = false;

        }
        
        /// <summary>
        /// Rebuilds the enrolment grid with seven captioned columns and no field names. The first
        /// six are made read-only by OR-ing the ReadOnly flag into their existing options, which
        /// keeps any other flags already set. Enrolment Status is left without that flag, so it is
        /// the only column a user can edit. The widths add up to 690 pixels.
        /// </summary>
        private void bindEmptyEnrollmentGrid() {
			gridControlEnrollmentStatus.gridViewMain.Columns.Clear();
            GridColumn columnUPN = gridControlEnrollmentStatus.gridViewMain.Columns.Add();
            columnUPN.Caption = "UPN";
            columnUPN.Name = "UPN";
            columnUPN.VisibleIndex = 0;
            columnUPN.Width = 120;
            columnUPN.Options = columnUPN.Options | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            GridColumn columnSurname = gridControlEnrollmentStatus.gridViewMain.Columns.Add();
            columnSurname.Caption = "Legal Surname";
            columnSurname.Name = "Surname";
            columnSurname.VisibleIndex = 1;
            columnSurname.Width = 130;
            columnSurname.Options = columnSurname.Options | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            GridColumn columnForename = gridControlEnrollmentStatus.gridViewMain.Columns.Add();
            columnForename.Caption = "Legal Forename";
            columnForename.Name = "Forename";
            columnForename.VisibleIndex = 2;
            columnForename.Width = 110;
            columnForename.Options = columnForename.Options | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            GridColumn columnGender = gridControlEnrollmentStatus.gridViewMain.Columns.Add();
            columnGender.Caption = "Gender";
            columnGender.Name = "Gender";
            columnGender.VisibleIndex = 3;
            columnGender.Width = 50;
            columnGender.Options = columnGender.Options | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            GridColumn columnDob = gridControlEnrollmentStatus.gridViewMain.Columns.Add();
            columnDob.Caption = "DOB";
            columnDob.Name = "DOB";
            columnDob.VisibleIndex = 4;
            columnDob.Width = 80;
            columnDob.Options = columnDob.Options | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            GridColumn columnAdmissionNumber = gridControlEnrollmentStatus.gridViewMain.Columns.Add();
            columnAdmissionNumber.Caption = "Admission No.";
            columnAdmissionNumber.Name = "AdmissionNumber";
            columnAdmissionNumber.VisibleIndex = 5;
            columnAdmissionNumber.Width = 100;
            columnAdmissionNumber.Options = columnAdmissionNumber.Options | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            GridColumn columnEnrollmentStatus = gridControlEnrollmentStatus.gridViewMain.Columns.Add();
            columnEnrollmentStatus.Caption = "Enrolment Status";
            columnEnrollmentStatus.Name = "EnrollmentStatus";
            columnEnrollmentStatus.VisibleIndex = 6;
            columnEnrollmentStatus.Width = 100;
		}

        /// <summary>
        /// Initialize the preadmission grid and hide not required buttons
        /// </summary>
        private void initializePreAdmissionGrid()
        {
            // With add, edit and delete hidden, the pre-admission list can only be used to pick a
            // group.
            maintainedListViewPreAdmission.toolBarButtonAdd.Visible = false;
            maintainedListViewPreAdmission.toolBarButtonEdit.Visible = false;
            maintainedListViewPreAdmission.toolBarButtonDelete.Visible = false;
            ColumnHeader columnPreAdmission = new ColumnHeader();
            ColumnHeader columnAdmitOn = new ColumnHeader();
            ColumnHeader columnYearGroup = new ColumnHeader();
            
            columnPreAdmission.Text = Cache.UserInterfaceLabel("Pre-Admission Group");
            columnAdmitOn.Text = Cache.UserInterfaceLabel("Admit On");
            columnYearGroup.Text = Cache.UserInterfaceLabel("Year Group");
            // The three column widths add up to 480 pixels.
            columnPreAdmission.Width = 200;
            columnAdmitOn.Width = 140;
            columnYearGroup.Width = 140;

            maintainedListViewPreAdmission.ClearColumns();
            maintainedListViewPreAdmission.AddColumn(columnPreAdmission);
            maintainedListViewPreAdmission.AddColumn(columnAdmitOn);
            maintainedListViewPreAdmission.AddColumn(columnYearGroup);
        }

        /// <summary>
        /// Populate the pre-admissions group combobox with appropriate data.
        /// </summary>
        private void populatePreAdmission()
        {
            maintainedListViewPreAdmission.Items.Clear();
            foreach (CTFPreAdmissionGroup preadmission in hostedProcess.PreAdmissionGroupsEntitys)
            {
                string[] row = { preadmission.GroupName,preadmission.AdmitDate.ToShortDateString(), preadmission.Year };
                ListViewItem item = new ListViewItem(row);
                item.Tag = preadmission;
                maintainedListViewPreAdmission.Items.Add(item);
            }

            // The first group is selected; with no groups the list view is disabled.
            if (maintainedListViewPreAdmission.Items.Count > 0)
            {
                maintainedListViewPreAdmission.Items[0].Selected = true;
            }
            else
            {
                maintainedListViewPreAdmission.Enabled = false;
            }
        }

        /// <summary>
        /// Initialize the CTf xmlfiles.
        /// </summary>
        private void initializeXMLFilePaths()
        {
            workingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Plain string concatenation is used instead of Path.Combine, so each file constant
            // has to start with its own directory separator to form a valid path.
            ver3SchemaFile = workingDirectory + VER3XSD;
            ver2SchemaFile = workingDirectory + VER2XSD;
            errorFile = workingDirectory + ERRORFILE;
        }

        /// <summary>
        /// Sets the tool tip for all the controls, text will be changed depending on the region.
        /// </summary>
        /// <param name="region">Region can be NI, W or E.</param>
        private void setToolTip(string region)
        {
            if (region == N_IRELAND)
            {
                toolTipCTFImport.SetToolTip(checkBoxAttendance, "Includes the following:\n\r  Year Data\r\n      Year\r\n      ELB\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Attended\r\n      Sessions Unauthorised\r\n      Sessions Authorised  ");
                toolTipCTFImport.SetToolTip(checkBoxStageExcludeKS1, "Additional assessment option to exclude\r\nKey Stage 1");
                toolTipCTFImport.SetToolTip(checkBoxOverwriteAssessment, "Additional assessment option to overwrite\r\nexisting assessment data");
                toolTipCTFImport.SetToolTip(checkBoxStageAssessments, "Includes the following:\r\n  Key Stage Information\r\n   Stage Description\r\n   Stage Assessment\r\n   Aspect Code\r\n   Aspect Name\r\n   Result Grade\r\n   Result Date");
            }
            else
            {
                toolTipCTFImport.SetToolTip(checkBoxAttendance, "Includes the following:\n\r  Year Data\r\n      Year\r\n      LEA\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Authorised\r\n      Sessions Attended\r\n      Sessions Unauthorised");
                toolTipCTFImport.SetToolTip(checkBoxStageAssessments, "Includes the following:\r\n  Key Stage Information\r\n      Stage Description\r\n         Stage Assessment\r\n         Locale\r\n         Year\r\n         KS Subject\r\n         Method\r\n         Component\r\n         Result Status\r\n         Result Qualifier\r\n         Result\r\n         Result Date");
            }
            if (region == N_IRELAND)
            {
                toolTipCTFImport.SetToolTip(checkBoxLookedAfter, "Includes the following:\r\n  In Care\r\n  Care Authority\r\n  Living Arrangement");
            }
            else
            {
                toolTipCTFImport.SetToolTip(checkBoxLookedAfter, "Includes the following:\r\n  In Care\r\n  Care Authority");
            }
                toolTipCTFImport.SetToolTip(checkBoxContacts, "Includes the following:\r\n  Order\r\n  Title\r\n  Surname\r\n  Forename\r\n  Middle names\r\n  Gender\r\n  Relationship\r\n  Address\r\n  Phones\r\n  Email");
                toolTipCTFImport.SetToolTip(checkBoxStudentAddress, "Includes the following:\r\n  BS7666 Address Information\r\n      SAON\r\n      PAON\r\n      Street\r\n      Locality\r\n      Town\r\n      County\r\n      PostCode\r\n      Country\r\n");

            if (region == N_IRELAND)
            {
                toolTipCTFImport.SetToolTip(checkBoxSchoolHistory, "Includes the following:\r\n  School Information\r\n      ELB Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School\r\n      School Phase\r\n      School Governance");
            }
            else
            {
                toolTipCTFImport.SetToolTip(checkBoxSchoolHistory, "Includes the following:\r\n  School Information\r\n      LEA Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School");
            }

                toolTipCTFImport.SetToolTip(checkBoxSenHistory, "Includes the following:\r\n  SEN History\r\n      SEN Basic Details - (Start Date and SEN Provision)\r\n      SEN Needs (SEN Type Rank, SEN Type)");

            if (region == N_IRELAND)
            {
                toolTipCTFImport.SetToolTip(checkBoxBasicDetails, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n  Phones\r\n  Email");
            }
            else
            {
                // For WALES the conditional inserts an empty string, so the list goes straight
                // from Medical Flag to Enrolment Status; any other non-NI region also lists
                // Disabilities between them.
                toolTipCTFImport.SetToolTip(checkBoxBasicDetails, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Former UPN\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Ethnicity Source\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n" + ((region == WALES) ? "" :"  Disabilities\r\n") + "  Enrolment Status\r\n  Phones\r\n  Email");
            }
                toolTipCTFImport.SetToolTip(checkBoxWelshDetails, "Includes the following:\r\n  Speak Welsh\r\n  National Identity\r\n  SEN Curriculum and Teaching Methods\r\n  SEN Grouping and Support\r\n  SEN Specialised Resources\r\n  SEN Advice and Assessment");
                toolTipCTFImport.SetToolTip(checkBoxNIContainer, "Includes the following:\r\n  UCI");

                toolTipCTFImport.SetToolTip(checkBoxFSMHistory, "Includes the following:\r\n  FSM Review Date\r\n  FSM Start Date\r\n  FSM End Date");
                toolTipCTFImport.SetToolTip(checkBoxProgrammeOfStudy, "Includes the following:\r\n  Supplier\r\n  Result Date\r\n  Grade");

            if (region == N_IRELAND)
            {
                toolTipCTFImport.SetToolTip(checkBoxExternalExamResults, "Includes the following:\r\n  QAN\r\n  Subject\r\n  Level\r\n  Board\r\n  DENInumber\r\n  SchoolName\r\n  ResultDate\r\n  ResultGrade");
            }
            else
            {
                toolTipCTFImport.SetToolTip(checkBoxExternalExamResults, "Includes the following:\r\n  SuppID\r\n  Board\r\n  Level\r\n  Subject\r\n  ResultType\r\n  Gradeset\r\n  AspectName\r\n  LEA\r\n  Estab\r\n  Month\r\n  Year\r\n  Result");
            }
        }

        /// <summary>
        /// The basic details tooltip is shown by hand from the group box's mouse moves. The cursor
        /// position is converted to group-box client coordinates because GetChildAtPoint expects
        /// them. A non-null Tag marks the tooltip as showing, so it is shown once on entering the
        /// checkbox, for 5000 ms at a 10 pixel offset, and hidden once the pointer is over anything
        /// else.
        /// </summary>
        private void groupBoxContainers_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = this.groupBoxContainers.PointToClient(Cursor.Position);

            Control child = this.groupBoxContainers.GetChildAtPoint(pt);

            string strToolTip = toolTipCTFImport.GetToolTip(this.checkBoxBasicDetails);
            if ((child != null) && (child == checkBoxBasicDetails))
            {
                if (toolTipCTFImport.Tag == null)
                {
                    toolTipCTFImport.Show(strToolTip, this.groupBoxContainers, e.Location.X + 10, e.Location.Y + 10, 5000); ;
                    toolTipCTFImport.Tag = strToolTip;

                }
            }
            else
            {
                if (toolTipCTFImport.Tag != null)
                {
                    toolTipCTFImport.Hide(this.groupBoxContainers);
                    toolTipCTFImport.Tag = null;
                }
            }
        }
        
        /// <summary>
        /// The tooltip appears only while the pointer is over the cell whose trimmed text equals
        /// the row's CTFException Comments, so every row's Tag must hold a CTFException. It is
        /// shown again only if nothing is showing, the row index differs from indexException, or
        /// the text differs. Moving within the same cell therefore does not restart the 5000 ms
        /// display. For example, entering the comment cell of row 2 stores 2 in indexException and
        /// shows that row's comment. Any other position falls through to the hide below.
        /// </summary>
        private void listViewMaintained_MouseMove(object sender, MouseEventArgs e)
        {
            if (maintainedListViewException.Items.Count > 0)
            {
                ListViewHitTestInfo info = maintainedListViewException.listViewMaintained.HitTest(e.Location);

                if (info.Item != null)
                {
                    ListViewItem item = info.Item;
                    ListViewItem.ListViewSubItem subItem = info.SubItem;

                    if ((subItem != null) && (((CTFException)item.Tag).Comments.Trim() == subItem.Text.Trim()))
                    {
                        if ((toolTipCTFImport.Tag == null) || indexException != item.Index || (toolTipCTFImport.Tag.ToString().Trim() != subItem.Text.Trim()))
                        {
                            indexException = info.Item.Index;
                            toolTipCTFImport.Tag = subItem.Text;
                            toolTipCTFImport.Show(subItem.Text, this.maintainedListViewException.listViewMaintained, e.Location.X + 10, e.Location.Y + 10, 5000);
                        }
                        // Returning here skips the hide at the end, so the tooltip stays up while
                        // the pointer stays on the comment cell.
                        return;
                    }
                }
            }

            toolTipCTFImport.Hide(this.maintainedListViewException.listViewMaintained);
            toolTipCTFImport.Tag = null;
        }

        /// <summary>
        /// Moves over the wrapper control, as opposed to its inner list view, always hide the
        /// exception tooltip and clear the shared Tag.
        /// </summary>
        private void maintainedListViewException_MouseMove(object sender, MouseEventArgs e)
        {
            toolTipCTFImport.Hide(this.maintainedListViewException.listViewMaintained);
            toolTipCTFImport.Tag = null;
        }

        private void pnlClient_MouseEnter(object sender, EventArgs e)
        {
            hideToolTipForException();
        }

        /// <summary>
        /// Clears Tag together with hiding, because the show logic in both mouse handlers treats a
        /// non-null Tag as "already showing".
        /// </summary>
        private void hideToolTipForException()
        {
            toolTipCTFImport.Hide(this.maintainedListViewException.listViewMaintained);
            toolTipCTFImport.Tag = null;
        }
        
        /// <summary>
        /// Call the transformation method depending on the version of the xml file.
        /// </summary>
        private void transformClassicCTFFile()
        {
            XPathDocument xpDocument;
            using (XmlReader sourceReader = XmlReader.Create(sourceFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                xpDocument = new XPathDocument(sourceReader);
            }
            XslCompiledTransform xsltDocument = new XslCompiledTransform();

            string updateMatchTag;

            // An empty admission type is handled like on-roll: match tag TRUE and group id -1. Any
            // other admission type gives match tag FALSE and takes the group id from the
            // pre-admission list.
            if (comboBoxAdmissionType.Text == "")
            {
                this.preAdmissionGroupId = -1;
                updateMatchTag = TRUE;
            }
            else if (comboBoxAdmissionType.Text == ONROLL)
            {
                updateMatchTag = TRUE;
                this.preAdmissionGroupId = -1;
            }
            else
            {
                updateMatchTag = FALSE;
                try
                {
                    // With no row selected, SelectedItems[0] throws ArgumentOutOfRangeException
                    // and the first row's group is used. If the list has no rows at all, Items[0]
                    // throws as well, and that exception leaves the method.
                    this.preAdmissionGroupId = ((CTFPreAdmissionGroup)maintainedListViewPreAdmission.SelectedItems[0].Tag).GroupId;
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    this.preAdmissionGroupId = ((CTFPreAdmissionGroup)maintainedListViewPreAdmission.Items[0].Tag).GroupId;
                }
            }

            // The match tag update and the import share one transaction and are committed together
            // only after both succeed and the status message is shown.
            using (DatabaseTransaction trans = new DatabaseTransaction())
            {
                try
                {
                    hostedProcess.UpdateMatchTag(updateMatchTag, sourceSchoolNumber, sourceSchoolName, sourceSchoolLEA, preAdmissionGroupId, xpDocument, xsltDocument, sourceRegion,region, ctfelectedTypeCode);
                    importAsPerSelectedCTFType(updateMatchTag, xpDocument, xsltDocument);

                    Cache.StatusMessage(MSGCTFIMPORTED, UserMessageEventEnum.ControlledInformation);

                    trans.Commit();
                }
                catch (Exception e)
                {
                    // A failure during rollback is reported on its own line, then the original
                    // error is reported and rethrown to the caller.
                    try
                    {
                        trans.RollBack();
                    }

                    catch (Exception ex)
                    {
                        Cache.StatusMessage("Invalid XML file error: " + ex.Message, UserMessageEventEnum.ImportantInformation);
                    }
                    Cache.StatusMessage("Invalid XML file error: " + e.Message, UserMessageEventEnum.ImportantInformation);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Uses the same file loading and match-tag/group selection as the classic path, then
        /// branches on the screen action. POSTMATCH imports inside a transaction and opens the
        /// report after the commit. PREMATCHREPORT only calls UpdatePostMatchTag with its report
        /// flag set to true, with no transaction and no import. Every other action runs the
        /// pre-match step and binds the pupil matching control.
        /// </summary>
        private void transformCTFFile(CTFEnumScreenAction action)
        {
            XPathDocument xpDocument;
            using (XmlReader sourceReader = XmlReader.Create(sourceFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                xpDocument = new XPathDocument(sourceReader);
            }
            XslCompiledTransform xsltDocument = new XslCompiledTransform();

            string updateMatchTag;

            if (comboBoxAdmissionType.Text == "")
            {
                this.preAdmissionGroupId = -1;
                updateMatchTag = TRUE;
            }
            else if (comboBoxAdmissionType.Text == ONROLL)
            {
                updateMatchTag = TRUE;
                this.preAdmissionGroupId = -1;
            }
            else
            {
                updateMatchTag = FALSE;
                try
                {
                    this.preAdmissionGroupId = ((CTFPreAdmissionGroup)maintainedListViewPreAdmission.SelectedItems[0].Tag).GroupId;
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    this.preAdmissionGroupId = ((CTFPreAdmissionGroup)maintainedListViewPreAdmission.Items[0].Tag).GroupId;
                }
            }                 

            if (action == CTFEnumScreenAction.POSTMATCH)
            {
                using (DatabaseTransaction trans = new DatabaseTransaction())
                {
                    // The false argument here and the true argument in the PREMATCHREPORT branch
                    // are the only difference between the two UpdatePostMatchTag calls.
                    hostedProcess.UpdatePostMatchTag(updateMatchTag, sourceSchoolNumber, sourceSchoolName, sourceSchoolLEA, preAdmissionGroupId, sourceRegion, region, false, ctfelectedTypeCode);
                    importAsPerSelectedCTFType(updateMatchTag, xpDocument, xsltDocument);
                    Cache.StatusMessage(MSGCTFIMPORTED, UserMessageEventEnum.ControlledInformation);
                    trans.Commit();
                    // The report opens only after Commit returns, so a failed import never opens
                    // it.
                    hostedProcess.OpenReportInIE();
                }
            }
            else if (action == CTFEnumScreenAction.PREMATCHREPORT)
            {
                // This branch uses neither the loaded XPath document nor the XSLT object.
                hostedProcess.UpdatePostMatchTag(updateMatchTag, sourceSchoolNumber, sourceSchoolName, sourceSchoolLEA, preAdmissionGroupId, sourceRegion, region, true, ctfelectedTypeCode);                
            }
            else
            {
                // The first argument is true only for PREMATCHIMPORT, so the pre-match call can
                // tell an import run apart from any other action that reaches this branch.
                hostedProcess.UpdatePreMatchTag(action == CTFEnumScreenAction.PREMATCHIMPORT, updateMatchTag, sourceSchoolNumber, sourceSchoolName, sourceSchoolLEA, xpDocument, xsltDocument, sourceRegion, region);
                cTFPupilMathchingUserControl.DataSource = hostedProcess.CTFPupilMatchingCombinationCollectionData;
                // The matching control's scale precision comes from the import settings'
                // CTFMatchingScale and is set on each new data source right after binding.
                cTFPupilMathchingUserControl.DataSource.ScalePrecision = hostedProcess.ImportInfoEntity.CTFMatchingScale;
                // The handler is removed before it is added, so repeated runs on the same control
                // attach it once.
                cTFPupilMathchingUserControl.NavigateToBrowsers -= new EventHandler(cTFPupilMathchingUserControl_NavigateToBrowsers);
                cTFPupilMathchingUserControl.NavigateToBrowsers += new EventHandler(cTFPupilMathchingUserControl_NavigateToBrowsers);                
            }
        }
	}
}
