/*
 * Edits the defaults used when importing and exporting CTF data: the two default folders, which
 * data containers are ticked for import and for export, a security message and a list of
 * alternative destinations. On Load it creates and populates two process objects, fills the export
 * cache, reads the source school's region and binds every control to an attribute of the settings
 * entity. It then moves, hides and re-orders the checkboxes for the WALES, ENG or NI region and
 * sets tooltips to match. Every user edit goes through dataChanged, which enables Save and Undo
 * only while the settings entity or the destination collection reports changes. Save validates
 * through the interface manager, saves, repopulates and rebinds, and closing asks whether to save
 * any pending changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SYMETRO.Entities;
using SYMETRO.Processes;

using Microsoft.Win32;

namespace SYMETRO.UserInterfaces 
{
	/// <summary>
	/// Summary description for CTFConfiguration.
	/// </summary>
	public class CTFConfiguration : BasicDetailControl 
	{
		#region Fields
		/// <summary>
		/// Holds the tooltip component created in InitializeComponent and is disposed with the
		/// control in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Used both to reject an empty folder path from the browse dialogs and to clear the status
		/// bar when the control closes.
		/// </summary>
		private static readonly string EMPTYSTRING = "";
		/// <summary>
		/// Passed through Cache.UserInterfaceLabel before it is shown, so the prompt text goes
		/// through the label cache rather than being shown as written.
		/// </summary>
		private static readonly string SAVEMESSAGE = "Do you want to save the changes?";
		/// <summary>
		/// Caption of the error box shown when filling the export cache throws a duplicate-school
		/// exception.
		/// </summary>
		private static readonly string ERR_MSG_CACHE_POP = "CTF Configuration Error";
		/// <summary>
		/// Placed in front of the exception message in that error box; the trailing newline puts
		/// the exception text on its own line.
		/// </summary>
		private static readonly string ERR_MSG_SETUP = "Configuration cannot proceed.\n";
		//17/11/2004 CTFDOWNLOADWALES-87
		//Modified to accommodate Welsh Reports changes for ctf export and import
		private string region;
		/// <summary>
		/// These three codes are compared with the region read from CTFExportCache; any other
		/// value, including null, skips the layout switch in Load and the region-specific tooltips
		/// in setToolTip.
		/// </summary>
		private const string WALES = "WALES";
		private const string ENGLAND = "ENG";
		private const string N_IRELAND = "NI";

		/// <summary>
		/// The controls below are created and placed by InitializeComponent; Load later moves many
		/// of the checkboxes, so their designer positions only hold until the region is known.
		/// </summary>
		private GroupBox groupBoxDirectoryDetails;
		private GroupBox groupBoxDefaultContainers;
		private Label labelImport;
		private TextBox textBoxImport;
		private Button buttonImport;
		private TextBox textBoxExport;
		private Label labelExport;
		private Button buttonExport;
		private CheckBox checkBoxContacts;
		private CheckBox checkBoxStageAssessments;
		private CheckBox checkBoxAttendance;
		private CheckBox checkBoxStudentAddress;
		private CheckBox checkBoxSenHistory;
		private CheckBox checkBoxLookedAfter;
		private CheckBox checkBoxBasicDetails;
		private CheckBox checkBoxSchoolHistory;
		private GroupBox groupBoxDefaultContainersExport;
		private CheckBox checkBoxSchoolHistoryExport;
		private CheckBox checkBoxContactsExport;
		private CheckBox checkBoxWelshDetailsExport;
		private CheckBox checkBoxFSMHistoryImport;
		private CheckBox checkBoxFSMHistoryExport;
		private CheckBox checkBoxStageAssessmentsExport;
		private CheckBox checkBoxStudentAddressExport;
		private CheckBox checkBoxSenHistoryExport;
		private CheckBox checkBoxLookedAfterExport;
		private CheckBox checkBoxBasicDetailsExport;
		private CheckBox checkBoxAttendanceExport;
		private System.Windows.Forms.ToolTip toolTipCTFConfiguration;
		private ComboBox comboBoxCollectAttendance;
		private Label labelCollectAttendance;
		private CheckBox checkBoxWelshDetails;
		private GroupBox groupBoxDestination;
		/// <summary>
		/// Shows the destination collection; its rows come from
		/// maintainedListViewDestinations_PopulateDelegate and its Add, Edit and Delete buttons are
		/// handled further down.
		/// </summary>
		private MaintainedListView maintainedListViewDestinations;
		private System.Windows.Forms.ColumnHeader columnHeaderCode;
		private System.Windows.Forms.ColumnHeader columnHeaderDescription;
		private ComboBox comboBoxDriveLetter;
		private Label labelDrive;
		private CheckBox checkBoxTaskTestsExport;
		private CheckBox checkBoxTaskTestsImport;
		private CheckBox checkBoxTaskOverwriteAssessment;
		private CheckBox checkBoxNIDetails;
		private CheckBox checkBoxNIDetailsExport;
		private CheckBox checkBoxProgrammeOfStudy;
		private CheckBox checkBoxProgrammeOfStudyExport;
		private CheckBox checkBoxExternalExamResult;
		private CheckBox checkBoxExternalExamResultExport;
		private Label labelSecurityMessage;
		private TextBox textBoxSecurityMessage;
		private Button buttonSecurityMessage;
		/// <summary>
		/// Stays null until Load runs outside design mode, which is why QueryCloseContainer checks
		/// for null before using it.
		/// </summary>
		private SYMETRO.Processes.CTFConfiguration hostedProcess;
		/// <summary>
		/// In this control it is read only for SchoolDetailEntity.Phasecode, which decides whether
		/// the External Exam Results checkboxes are hidden.
		/// </summary>
		private SYMETRO.Processes.CTFImport hostedProcessImport;

		#endregion

		#region Constructors

		/// <summary>
		/// Name of hosted process
		/// </summary>
		/// <returns>Array containing name of hosted process</returns>
		public static string[] HostedProcessName()
		{
			// Returns the simple name of the process class, not of this control, in a one-element
			// array; both types share the name CTFConfiguration.
			return new String[1] {typeof( SYMETRO.Processes.CTFConfiguration ).Name};
		}
		
		/// <summary>
		/// Constructor to create the CTF Configuration interface with a definable title
		/// </summary>
		/// <param name="title">Title for the User Control</param>
		public CTFConfiguration(string title)
		{
			// InitializeComponent must run first because CommonInitialisation subscribes to events
			// on group boxes that are only created there.
			InitializeComponent();
			CommonInitialisation();
			// Only this overload sets Text; the parameterless constructor keeps whatever text the
			// base control gives.
			Text = title;
			// Both constructors point help at the same file and index.
			setupHelp();

		}

		/// <summary>
		/// Constructor to create the CTF Configuration interface
		/// </summary>
		public CTFConfiguration()
		{
			InitializeComponent();
			CommonInitialisation();
			setupHelp();
		}

		#endregion

		#region CommonInitialisation
		/// <summary>
		/// Initialise the form.
		/// </summary>
		private void CommonInitialisation()
		{
			//Let the container control know not to look for pupil data
			ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;
			// Passing !DesignMode keeps the manager inactive in the designer; Load later uses it
			// to register the user-input handler and saveDetails uses it to validate.
			InterfaceManager = new UserInterfaceManager(this, !DesignMode);
			
			// Hook up mouse event handling on the two group box controls as the controls within
			// need to be disabled so that they do not get in the way of the mouse messages.
			this.groupBoxDefaultContainersExport.MouseMove += new MouseEventHandler(groupBoxDefaultContainersExport_MouseMove);
			this.groupBoxDefaultContainers.MouseMove += new MouseEventHandler(groupBoxDefaultContainers_MouseMove);
		}

		/// <summary>
		/// Event handling for mouse moves on the exported controls. Causes tooltips to be shown for disabled checkbox controls
		/// when the mouse is over them when it would not normally trigger details to be shown.
		/// </summary>
		/// <param name="sender">The control firing the event</param>
		/// <param name="e">Mouse event args</param>
		private void groupBoxDefaultContainersExport_MouseMove(object sender, MouseEventArgs e)
		{
			showHideToolTipOnDisabledCheckBox(true, e);
		}
		
		/// <summary>
		/// method performs event handling for mouse moves on the imported controls
		/// </summary>
		/// <param name="sender">The control firing the event</param>
		/// <param name="e">Mouse event args</param>
		private void groupBoxDefaultContainers_MouseMove(object sender, MouseEventArgs e)
		{
			showHideToolTipOnDisabledCheckBox(false, e);

		}
		/// <summary>
		/// Displays tool tip for disabled data containers.There are just two 
		/// controls one will be imported and another will be exported data containers
		/// The parameter 'isExported' decides this
		/// </summary>
		/// <param name="isExported">Boolean determines whether imported or exported control</param>
		/// <param name="e">The mouse events args</param>
		private void showHideToolTipOnDisabledCheckBox( bool isExported,System.Windows.Forms.MouseEventArgs e)
		{
			// Only the Basic Details checkbox of each group is checked by this helper; the other
			// checkboxes depend on the tooltip's normal behaviour.
			GroupBox   groupBox = null;
			CheckBox    childCheckBoxCtrl = null;

			if ( isExported )
			{
				groupBox = groupBoxDefaultContainersExport;
				childCheckBoxCtrl = checkBoxBasicDetailsExport;
			}
			else
			{
				groupBox = groupBoxDefaultContainers;
				childCheckBoxCtrl = checkBoxBasicDetails;
			}


			// Cursor.Position is in screen coordinates, so it is converted to the group box's
			// client coordinates before asking which child lies under it.
			Point location = groupBox.PointToClient(Cursor.Position);
			// Returns null when the pointer is over empty space in the group box, which falls
			// through to the hide branch.
			Control childControl = groupBox.GetChildAtPoint(location);

			// The text is read from the tooltip's registration for the checkbox, so whatever
			// setToolTip assigned for the region is what appears here.
			string text = this.toolTipCTFConfiguration.GetToolTip(childCheckBoxCtrl);
			
			if(childControl != null && childControl == childCheckBoxCtrl)
			{
				// Tag marks that a tooltip is showing; without it every MouseMove pixel would call
				// Show again and restart the display.
				if (this.toolTipCTFConfiguration.Tag == null)
				{
					// The tip is placed 10 pixels right of and below the pointer, relative to the
					// group box, for 5000 ms; a pointer at (30, 26) shows it at (40, 36).
					this.toolTipCTFConfiguration.Show(text,groupBox, e.Location.X + 10, e.Location.Y + 10, 5000);
					// Tag is cleared only in the else branch, so after the 5000 ms timeout the tip
					// does not reappear until the pointer has left the checkbox and come back.
					this.toolTipCTFConfiguration.Tag = text;
				}
			}
			else
			{
				// Checkbox doesn't have the mouse over it so hide the tooltip 
				// currently being shown.
				if ((this.toolTipCTFConfiguration.Tag != null) )
				{
					// Hiding and clearing Tag lets the next pass over the checkbox show the tip
					// again.
					this.toolTipCTFConfiguration.Hide(groupBox);
					this.toolTipCTFConfiguration.Tag = null;
				}
			}
		}
		
		#endregion

		#region Event Handlers

		/// <summary>
		/// Runs once when the control loads: builds the process objects, binds the controls, then
		/// changes layout and tooltips for the region.
		/// </summary>
		private void CTFConfiguration_Load(object sender, System.EventArgs e)
		{
			// The guard keeps database access and process creation out of the designer;
			// hostedProcess stays null there.
			if (!DesignMode) 
			{
				// create process class
				hostedProcess = new SYMETRO.Processes.CTFConfiguration();
				// Both processes are populated before the try block, so a failure in either one is
				// not caught by the duplicate-school handler below.
				hostedProcessImport = new SYMETRO.Processes.CTFImport();
				// populate from the database.
				hostedProcess.Populate();
				hostedProcessImport.Populate();
				//make sure the cache is up to date
				try
				{
					// If this throws DatabaseExceptionDuplicateSchool, none of the binding, layout
					// or tooltip steps below run, and the control shows an error and closes.
					SYMETRO.Processes.CTFExportCache.Populate();
					//17/11/2004 CTFDOWNLOADWALES-88
					//Modified to accommodate Welsh Reports changes for ctf export and import
					this.region = SYMETRO.Processes.CTFExportCache.GetSourceSchoolRegion();
					
					// Puts the combo box's two items in place before bindControlsToAttributes
					// attaches the collect-attendance attribute to it.
					fillLookups();
					// Adds the Code and Description columns; the populate delegate indexes its
					// result by those column headers' Index.
					setControlDescriptions();
					// control events
					maintainedListViewDestinations.PopulateDelegate = new MaintainedListViewDisplayItemDelegate(maintainedListViewDestinations_PopulateDelegate);
					maintainedListViewDestinations.ListDoubleClicked += new EventHandler(maintainedListViewDestinations_ListDoubleClicked);
					maintainedListViewDestinations.ToolBarButtonClicked += new ToolBarButtonClickEventHandler(maintainedListViewDestinations_ToolBarButtonClicked);
					maintainedListViewDestinations.SelectedIndexChanged += new EventHandler(maintainedListViewDestinations_SelectedIndexChanged);

					// Turn off automatic sorting for the fields on this pane.
					maintainedListViewDestinations.listViewMaintained.AutoSort = false;

					// Attaches every control to its attribute in the settings entity and the list
					// to the destination collection.
					bindControlsToAttributes();
					// Edit and Delete start enabled only if the list already holds at least one
					// row.
					setButtonStates();
					// From here on each user input calls userInputEvent, which updates the Save
					// and Undo buttons through dataChanged.
					InterfaceManager.SetUserInputHandler(new EventHandler(userInputEvent), true);					
					// By doing this keeps Remove link available allowing source school to be removed.
					LinkBar.Configure();
					//17/11/2004 CTFDOWNLOADWALES-89
					if(region != null)
					{
						// The cases compare against the WALES, ENG and NI constants; a null region
						// skips the switch entirely.
						switch(region)
						{
							case WALES:
								// For phase codes PS, NS or MP, both External Exam Results
								// checkboxes are hidden; the rest of the Wales layout still runs.
								if( hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "PS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "NS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "MP")
								{
									this.checkBoxExternalExamResult.Visible = false;
									this.checkBoxExternalExamResultExport.Visible = false;
								}
								//17/11/2004 CTFDOWNLOADWALES-90
								//Modified to de-blank the NAW fields
								this.checkBoxWelshDetailsExport.Visible = true;
								// Both NAW Details checkboxes start invisible in the designer, so
								// only the Wales case shows them.
								this.checkBoxWelshDetails.Visible = true;
								//22/11/2004 CTFDOWNLOADWALESCTF-317
								this.checkBoxAttendance.Location = new Point(700,48);
								this.checkBoxAttendanceExport.Location = new Point(700,48);
								this.checkBoxLookedAfter.Location = new Point(24,72);
								this.checkBoxLookedAfterExport.Location = new Point(24,72); 
								this.checkBoxWelshDetails.Location = new Point(256,72);
								this.checkBoxWelshDetailsExport.Location = new Point(256,72);
								this.checkBoxProgrammeOfStudy.Location = new Point(480,72);
								this.checkBoxProgrammeOfStudyExport.Location = new Point(480,72);
								// Puts External Exam Results 29 pixels below the moved Attendance
								// box: 48 + 29 gives a Top of 77.
								this.checkBoxExternalExamResult.Top = this.checkBoxAttendance.Location.Y +29;
								this.checkBoxExternalExamResultExport.Top = this.checkBoxAttendanceExport.Location.Y +29;
								//22/11/2004 CTFDOWNLOADWALESCTF-316
								this.checkBoxProgrammeOfStudy.TabIndex = this.checkBoxWelshDetails.TabIndex+1;
								//23/11/2004 CTFDOWNLOADWALESCTF-319
								//Amended the tab index
								this.checkBoxLookedAfter.TabIndex = this.checkBoxAttendance.TabIndex +1;
								// Each tab index here builds on one set just before it, so these
								// lines must stay in this order.
								this.checkBoxExternalExamResult.TabIndex = this.checkBoxProgrammeOfStudy.TabIndex +1;
								// Wales does not remove the destinations group, so the list stays
								// on the panel.
								break;
							// England uses the same three phase codes as Wales to hide External
							// Exam Results.
							case ENGLAND:
								
								if( hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "PS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "NS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "MP")
								{
									this.checkBoxExternalExamResult.Visible = false;
									this.checkBoxExternalExamResultExport.Visible = false;
								}
								//17/11/2004 CTFDOWNLOADWALES-95
								//changes made in the CTF configuration according to the change in the ctf config design
								this.checkBoxTaskTestsExport.Visible = true;
								// NAW Details export is moved in this case but keeps the
								// designer's Visible = false, so it takes no visible space.
								this.checkBoxLookedAfterExport.Location = new Point(700,24);
                                this.checkBoxAttendanceExport.Location = new Point(24,88);
								this.checkBoxSenHistoryExport.Location = new Point(24,56);
								this.checkBoxWelshDetailsExport.Location = new Point(480,88);
								this.checkBoxSchoolHistoryExport.Location = new Point(480,56);
								//17/0/2004 CTFDOWNLOADWALES-96
								//The Fsmhistory has been positioned relative to the welshdetails checkbox
								this.checkBoxFSMHistoryImport.Location = new Point(480,72);
								// FSM History export ends up at (480, 88), the same point given to
								// the hidden NAW Details export box.
								this.checkBoxFSMHistoryExport.Location = new Point(480,88); 
								// Fixed values rather than derived ones: import FSM History gets
								// 11 and export gets 10.
								this.checkBoxFSMHistoryImport.TabIndex = 11;
								this.checkBoxFSMHistoryExport.TabIndex = 10;
								//17/11/2004 CTFDOWNLOADWALESCTF-314
								//changed the tab index in accordance with the new import and export groups
								this.checkBoxLookedAfter.TabIndex = 3;
								this.checkBoxLookedAfterExport.TabIndex = 3;
								// Programme of Study export follows Attendance export: 8 + 1 gives
								// 9.
								this.checkBoxProgrammeOfStudyExport.TabIndex = this.checkBoxAttendanceExport.TabIndex +1;
								// External Exam Results takes the same tab index as School History
								// in each group (6 for import, 7 for export).
								this.checkBoxExternalExamResult.TabIndex = this.checkBoxSchoolHistory.TabIndex;
								this.checkBoxExternalExamResultExport.TabIndex = this.checkBoxSchoolHistoryExport.TabIndex;
								break;

							// Northern Ireland uses its own phase codes, "0" and "1", to hide
							// External Exam Results.
							case N_IRELAND:
								
								// Only these two codes hide the checkboxes; every other code
								// leaves them visible.
								if( hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "0" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "1" )
								{
									this.checkBoxExternalExamResult.Visible = false;
									this.checkBoxExternalExamResultExport.Visible = false;
								}
								//Modified sequence of the form fields as per freshdesk ticket-7153
								//17/11/2004 CTFDOWNLOADWALES-97
								//Removed the NIDetails fields
								//17/11/2004 CTFDOWNLOADWALES-98
								//Included the KS1 task/tests checkbox
								this.checkBoxTaskTestsExport.Visible = true;
								// The export KS1 checkbox text changes from the designer's
								// "Include KS1 Tasks/Tests" to "Exclude KS1" for this region only.
								this.checkBoxTaskTestsExport.Text = "Exclude KS1";
								// The import KS1 and overwrite checkboxes are shown only in this
								// case; every other region leaves them hidden as the designer set
								// them.
								this.checkBoxTaskTestsImport.Visible = true;
								this.checkBoxTaskOverwriteAssessment.Visible = true;
								// The NI Details boxes are hidden even though they are moved a few
								// lines further down.
								this.checkBoxNIDetails.Visible = false;
								this.checkBoxNIDetailsExport.Visible = false;															
								// Programme of Study is hidden in both groups for this region.
								this.checkBoxProgrammeOfStudy.Visible = false;
								this.checkBoxProgrammeOfStudyExport.Visible = false;																																			
								//22/11/2004 CTFDOWNLOADWALESCTF-318								
								this.checkBoxStageAssessments.Location = new Point(this.checkBoxContacts.Location.X,this.checkBoxAttendance.Location.Y);
								// Stacks the overwrite box 15 pixels lower, at (480, 87).
								this.checkBoxTaskOverwriteAssessment.Location = new Point(this.checkBoxStageAssessments.Location.X,this.checkBoxStageAssessments.Location.Y + 15);
								//17/11/2004 CTFDOWNLOADWALES-99
								//included the task/tests options below the overwrite assessments text
								this.checkBoxTaskTestsImport.Location = new Point(this.checkBoxTaskOverwriteAssessment.Location.X,this.checkBoxTaskOverwriteAssessment.Location.Y+15);
								// Takes Student Address X 256 and SEN Y 48, giving (256, 48), the
								// spot Assessment Data left empty.
								this.checkBoxLookedAfter.Location = new Point(this.checkBoxStudentAddress.Location.X,this.checkBoxSenHistory.Location.Y);
								// FSM History import goes to (256, 72), under Looked After.
								this.checkBoxFSMHistoryImport.Location = new Point (this.checkBoxStudentAddress.Location.X, this.checkBoxAttendance.Location.Y);
								// Mirrors the import layout in the export group: Assessment Data
								// export goes to (480, 72).
								this.checkBoxStageAssessmentsExport.Location = new Point(this.checkBoxContactsExport.Location.X,this.checkBoxAttendanceExport.Location.Y);
								// KS1 export sits 15 pixels lower, at (480, 87).
								this.checkBoxTaskTestsExport.Location = new Point(this.checkBoxStageAssessmentsExport.Location.X,this.checkBoxStageAssessmentsExport.Location.Y + 15);
								// Looked After export goes to (256, 48), as in the import group.
								this.checkBoxLookedAfterExport.Location = new Point(this.checkBoxStudentAddressExport.Location.X,this.checkBoxSenHistoryExport.Location.Y);
								this.checkBoxNIDetails.Location = new Point(256,48);
								this.checkBoxNIDetailsExport.Location = new Point(256,48); 
								// The coordinates come from the import-group controls, whose
								// designer values of 256 and 72 equal those of their export
								// counterparts, so the point is (256, 72).
								this.checkBoxFSMHistoryExport.Location = new Point (this.checkBoxStudentAddress.Location.X, this.checkBoxAttendance.Location.Y); 
								// This value is worked out again a few lines down, after
								// Attendance export gets its new index.
								this.checkBoxFSMHistoryExport.TabIndex=this.checkBoxAttendanceExport.TabIndex +1;
								this.checkBoxLookedAfterExport.TabIndex = this.checkBoxSenHistoryExport.TabIndex +1;						
								// Traced with designer values: School History export 7 gives
								// Attendance export 8, then FSM History 9, Assessment Data 10 and
								// KS1 export 11.
								this.checkBoxAttendanceExport.TabIndex = this.checkBoxSchoolHistoryExport.TabIndex +1;
								this.checkBoxFSMHistoryExport.TabIndex = this.checkBoxAttendanceExport.TabIndex +1;
								this.checkBoxStageAssessmentsExport.TabIndex = this.checkBoxFSMHistoryExport.TabIndex + 1;
								this.checkBoxTaskTestsExport.TabIndex = this.checkBoxStageAssessmentsExport.TabIndex +1;
								// Set after Attendance has already used its old value 7; with
								// Looked After at 4 + 1 = 5, School History export becomes 6.
								this.checkBoxSchoolHistoryExport.TabIndex = this.checkBoxLookedAfterExport.TabIndex +1;					
								// Import chain from Contacts 2: SEN 3, Looked After 4, School
								// History 5, Attendance 6, FSM History 7, Assessment Data 8,
								// Overwrite 9, KS1 import 10.
								this.checkBoxSenHistory.TabIndex = this.checkBoxContacts.TabIndex +1;					
								this.checkBoxLookedAfter.TabIndex = this.checkBoxSenHistory.TabIndex  +1;						
								this.checkBoxSchoolHistory.TabIndex=this.checkBoxLookedAfter.TabIndex + 1;												
								this.checkBoxAttendance.TabIndex = this.checkBoxSchoolHistory.TabIndex +1;			
								this.checkBoxFSMHistoryImport.TabIndex = this.checkBoxAttendance.TabIndex +1;				
								this.checkBoxStageAssessments.TabIndex = this.checkBoxFSMHistoryImport.TabIndex +1;
								this.checkBoxTaskOverwriteAssessment.TabIndex = this.checkBoxStageAssessments.TabIndex +1;
								this.checkBoxTaskTestsImport.TabIndex = this.checkBoxTaskOverwriteAssessment.TabIndex +1;				
								// With KS1 export at 11, the attendance source combo becomes 12,
								// so it follows the export checkboxes in tab order.
								this.comboBoxCollectAttendance.TabIndex = this.checkBoxTaskTestsExport.TabIndex + 1;
								// External Exam Results moves up to the Contacts row (Top 24) and
								// keeps its X of 700.
								this.checkBoxExternalExamResult.Top = this.checkBoxContacts.Top;
								this.checkBoxExternalExamResultExport.Top = this.checkBoxContactsExport.Top;
								// Shares Contacts' tab index in each group, matching its new row.
								this.checkBoxExternalExamResult.TabIndex = this.checkBoxContacts.TabIndex;
								this.checkBoxExternalExamResultExport.TabIndex = this.checkBoxContactsExport.TabIndex;
								//w15075:remove welsh Destiantions for NI
								this.pnlClient.Controls.Remove(this.groupBoxDestination);
								// Called again so the link bar reflects the panel after the group
								// has been removed.
								LinkBar.Configure();
								break;

						}
					}
					// Runs for every region, including null; the region-specific tooltips are then
					// skipped and only the shared ones are set.
					setToolTip(region);
				}
				catch( DatabaseExceptionDuplicateSchool dupEx)
				{
					// The exception message is shown after the fixed prefix, and the control then
					// asks its container to close it.
					MessageBox.Show(ERR_MSG_SETUP + dupEx.Message, ERR_MSG_CACHE_POP, MessageBoxButtons.OK, MessageBoxIcon.Error);
					Close(this);
				}
			}
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container also releases the tooltip that was created inside it.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// <remarks>
		/// This method is automatically generated by Visual Studio when syncing user interface components with the designer.
		/// <b>How to modify:</b>
		/// <list type="bullet">
		///		<item>Use the VS GUI designer to add or remove controls.</item>
		///		<item><b>Set the properties of all controls using the VS GUI designer.</b> (This includes syncing with CVS, 
		///		F4, Alt + Enter and any other method)</item>
		///		<item>Use this method to add SYMETRO specific properties to the controls. These properties would include such
		///		items as encryption. This section is prepared for the code and properties to be inserted by hand using
		///		the Source view and the Properties pane only. Any code or properties that have to be inserted in the designer
		///		will be lost each time Visual Studio synchronises with the CVS repository.</item>
		/// </list></remarks>
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTFConfiguration));
			this.groupBoxDirectoryDetails = new GroupBox();
			this.buttonSecurityMessage = new Button();
			this.labelSecurityMessage = new Label();
			this.textBoxSecurityMessage = new TextBox();
			this.labelDrive = new Label();
			this.comboBoxDriveLetter = new ComboBox();
			this.buttonExport = new Button();
			this.labelExport = new Label();
			this.textBoxExport = new TextBox();
			this.buttonImport = new Button();
			this.textBoxImport = new TextBox();
			this.labelImport = new Label();
			this.groupBoxDefaultContainers = new GroupBox();
			//17/11/2004 CTFDOWNLOADWALES-100
			//added another section for NI Details checkbox
			this.checkBoxNIDetails = new CheckBox();
			this.checkBoxSchoolHistory = new CheckBox();
			this.checkBoxContacts = new CheckBox();
			//17/11/2004 CTFDOWNLOADWALES-101
			//added the welsh details checkbox for welsh reports
			this.checkBoxWelshDetails = new CheckBox();
			this.checkBoxStageAssessments = new CheckBox();
			this.checkBoxStudentAddress = new CheckBox();
			this.checkBoxSenHistory = new CheckBox();
			this.checkBoxLookedAfter = new CheckBox();
			this.checkBoxBasicDetails = new CheckBox();
			this.checkBoxAttendance = new CheckBox();
			this.toolTipCTFConfiguration = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxSchoolHistoryExport = new CheckBox();
			this.checkBoxContactsExport = new CheckBox();
			//17/11/2004 CTFDOWNLOADWALES-102
			//included the welsh details export checkbox
			this.checkBoxWelshDetailsExport = new CheckBox();
			//17/11/2004 CTFDOWNLOADWALES-103
			//included the fsm history import checkbox
			this.checkBoxFSMHistoryImport = new CheckBox();
			this.checkBoxFSMHistoryExport = new CheckBox();
			this.checkBoxStageAssessmentsExport = new CheckBox();
			this.checkBoxStudentAddressExport = new CheckBox();
			this.checkBoxSenHistoryExport = new CheckBox();
			this.checkBoxLookedAfterExport = new CheckBox();
			this.checkBoxBasicDetailsExport = new CheckBox();
			this.checkBoxAttendanceExport = new CheckBox();
			this.checkBoxNIDetailsExport = new CheckBox();
			this.checkBoxTaskTestsExport = new CheckBox();
			this.checkBoxTaskTestsImport = new CheckBox();
			this.checkBoxTaskOverwriteAssessment = new CheckBox();
			this.groupBoxDefaultContainersExport = new GroupBox();
			this.comboBoxCollectAttendance = new ComboBox();
			this.labelCollectAttendance = new Label();
			this.groupBoxDestination = new GroupBox();
			this.maintainedListViewDestinations = new MaintainedListView();
			this.columnHeaderCode = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			//17/11/2004 CTFDOWNLOADWALES-104
			//added the programme of study checkbox
			this.checkBoxProgrammeOfStudy = new CheckBox();
			//17/11/2004 CTFDOWNLOADWALES-105
			//added the programme of study checkbox
			this.checkBoxProgrammeOfStudyExport = new CheckBox();
			//17/11/2004 CTFDOWNLOADWALES-106
			//added the External Exam result checkbox
			this.checkBoxExternalExamResult = new CheckBox();
			//17/11/2004 CTFDOWNLOADWALES-107
			//added the External Exam result checkbox
			this.checkBoxExternalExamResultExport = new CheckBox();
			this.pnlClient.SuspendLayout();
			this.groupBoxDirectoryDetails.SuspendLayout();
			this.groupBoxDefaultContainers.SuspendLayout();
			this.groupBoxDefaultContainersExport.SuspendLayout();
			this.groupBoxDestination.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBarRight
			// 
            this.toolBarRight.Location = new System.Drawing.Point(763, 24);
			this.toolBarRight.Name = "toolBarRight";
            this.toolBarRight.Size = new System.Drawing.Size(106, 24);
			this.toolBarButtonPinned.Visible = false;
			// 
			// toolBarLeft
			// 
			this.toolBarLeft.Location = new System.Drawing.Point(0, 24);
			this.toolBarLeft.Size = new System.Drawing.Size(854, 24);
			this.toolBarLeft.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarLeft_ButtonClick);
			this.toolBarButtonNew.Visible = false;
			this.toolBarButtonOpen.Visible = false;
			this.toolBarButtonSeperator.Visible = false;
			this.toolBarButtonPrint.Visible = false;
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(852, 24);
			this.labelTitle.Text = "Configure CTF Defaults";
			// 
			// LinkBar
			// 
			this.LinkBar.Name = "LinkBar";
            this.LinkBar.Size = new System.Drawing.Size(828, 20);
			this.LinkBar.TabIndex = 2;
			// 
			// pnlClient
			// 
			this.pnlClient.BackColor = System.Drawing.SystemColors.Window;
			this.pnlClient.Controls.Add(this.groupBoxDestination);
			this.pnlClient.Controls.Add(this.groupBoxDefaultContainersExport);
			this.pnlClient.Controls.Add(this.groupBoxDirectoryDetails);
			this.pnlClient.Controls.Add(this.groupBoxDefaultContainers);
			this.pnlClient.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
			this.pnlClient.Location = new System.Drawing.Point(1, 73);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(852, 614);
			this.pnlClient.TabIndex = 3;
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
			// linksPanel
			// 
			this.linksPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(72)), ((System.Byte)(178)));
			this.linksPanel.Location = new System.Drawing.Point(852, 73);
			this.linksPanel.Name = "linksPanel";
			this.linksPanel.Size = new System.Drawing.Size(98, 615);
			// 
			// linksButton
			// 
			this.linksButton.Name = "linksButton";
			// 
			// groupBoxDirectoryDetails
			//
            this.groupBoxDirectoryDetails.AllowShadingWhenParentIsGroupBox = false;
			this.groupBoxDirectoryDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxDirectoryDetails.BackColor = System.Drawing.SystemColors.Window;
			this.groupBoxDirectoryDetails.BorderColor = System.Drawing.Color.Empty;
			this.groupBoxDirectoryDetails.BorderWidth = 1;
			this.groupBoxDirectoryDetails.Controls.Add(this.buttonSecurityMessage);
			this.groupBoxDirectoryDetails.Controls.Add(this.labelSecurityMessage);
			this.groupBoxDirectoryDetails.Controls.Add(this.textBoxSecurityMessage);
			this.groupBoxDirectoryDetails.Controls.Add(this.labelDrive);
			this.groupBoxDirectoryDetails.Controls.Add(this.comboBoxDriveLetter);
			this.groupBoxDirectoryDetails.Controls.Add(this.buttonExport);
			this.groupBoxDirectoryDetails.Controls.Add(this.labelExport);
			this.groupBoxDirectoryDetails.Controls.Add(this.textBoxExport);
			this.groupBoxDirectoryDetails.Controls.Add(this.buttonImport);
			this.groupBoxDirectoryDetails.Controls.Add(this.textBoxImport);
			this.groupBoxDirectoryDetails.Controls.Add(this.labelImport);
			this.groupBoxDirectoryDetails.DrawBorder = false;
			this.groupBoxDirectoryDetails.GroupBoxStyle = SYMETRO.UserInterfaces.GroupBox.GroupBoxStyleEnum.Styled;
			this.groupBoxDirectoryDetails.LargeImage = false;
			this.groupBoxDirectoryDetails.Location = new System.Drawing.Point(8, 8);
            this.groupBoxDirectoryDetails.Name = "groupBoxDirectoryDetails";
			this.groupBoxDirectoryDetails.NoEdit = false;
			this.groupBoxDirectoryDetails.NoUIModify = false;
			this.groupBoxDirectoryDetails.OriginalText = "Directory Details";
			this.groupBoxDirectoryDetails.PanelColour = System.Drawing.Color.Empty;
			this.groupBoxDirectoryDetails.Size = new System.Drawing.Size(620, 112);
			this.groupBoxDirectoryDetails.TabIndex = 0;
			this.groupBoxDirectoryDetails.TabStop = false;
			this.groupBoxDirectoryDetails.Text = "Directory Details";
			this.groupBoxDirectoryDetails.TitleImage = SYMETRO.UserInterfaces.ButtonImage.None;
			// 
			// buttonSecurityMessage
			// 
			this.buttonSecurityMessage.BackColor = System.Drawing.Color.Transparent;
			this.buttonSecurityMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSecurityMessage.Location = new System.Drawing.Point(477, 69);
			this.buttonSecurityMessage.Name = "buttonSecurityMessage";
			this.buttonSecurityMessage.NoEdit = false;
			this.buttonSecurityMessage.NoUIModify = false;
			this.buttonSecurityMessage.OriginalText = "&Default Message";
			this.buttonSecurityMessage.Size = new System.Drawing.Size(95, 23);
			this.buttonSecurityMessage.TabIndex = 10;
			this.buttonSecurityMessage.Text = "&Default Message";
			this.buttonSecurityMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSecurityMessage.UseVisualStyleBackColor = false;
			this.buttonSecurityMessage.Click += new System.EventHandler(this.buttonSecurityMessage_Click);
			// 
			// labelSecurityMessage
			// 
			this.labelSecurityMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelSecurityMessage.Location = new System.Drawing.Point(477, 34);
			this.labelSecurityMessage.Name = "labelSecurityMessage";
			this.labelSecurityMessage.NoAlign = false;
			this.labelSecurityMessage.NoEdit = false;
			this.labelSecurityMessage.NoUIModify = false;
			this.labelSecurityMessage.OriginalText = "Security Message";
			this.labelSecurityMessage.Size = new System.Drawing.Size(112, 16);
			this.labelSecurityMessage.TabIndex = 5;
			this.labelSecurityMessage.Text = "Security Message";
			// 
			// textBoxSecurityMessage
			// 
			this.textBoxSecurityMessage.Attribute = null;
			this.textBoxSecurityMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxSecurityMessage.CausesValidation = false;
			this.textBoxSecurityMessage.CurrentItem = -1;
			this.textBoxSecurityMessage.Description = "";
			this.textBoxSecurityMessage.Location = new System.Drawing.Point(600, 9);
			this.textBoxSecurityMessage.MaxLength = 300;
			this.textBoxSecurityMessage.Multiline = true;
			this.textBoxSecurityMessage.Name = "textBoxSecurityMessage";
			this.textBoxSecurityMessage.ReadOnlyPermanently = false;
			this.textBoxSecurityMessage.Size = new System.Drawing.Size(360, 61);
			this.textBoxSecurityMessage.TabIndex = 6;
			// 
			// labelDrive
			// 
			this.labelDrive.BackColor = System.Drawing.Color.Transparent;
			this.labelDrive.Location = new System.Drawing.Point(424, 34);
			this.labelDrive.Name = "labelDrive";
			this.labelDrive.NoAlign = false;
			this.labelDrive.NoEdit = false;
			this.labelDrive.NoUIModify = false;
			this.labelDrive.OriginalText = "Drive";
			this.labelDrive.Size = new System.Drawing.Size(32, 16);
			this.labelDrive.TabIndex = 2;
			this.labelDrive.Text = "Drive";
			this.labelDrive.Visible = false;
			// 
			// comboBoxDriveLetter
			// 
			this.comboBoxDriveLetter.Attribute = null;
			this.comboBoxDriveLetter.CausesValidation = false;
			this.comboBoxDriveLetter.Description = "";
			this.comboBoxDriveLetter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxDriveLetter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxDriveLetter.HideInactiveItems = true;
			this.comboBoxDriveLetter.Location = new System.Drawing.Point(464, 32);
			this.comboBoxDriveLetter.Name = "comboBoxDriveLetter";
			this.comboBoxDriveLetter.ReadOnly = false;
			this.comboBoxDriveLetter.Size = new System.Drawing.Size(48, 21);
			this.comboBoxDriveLetter.TabIndex = 4;
			this.comboBoxDriveLetter.Visible = false;
			// 
			// buttonExport
			//

			this.buttonExport.BackColor = System.Drawing.Color.Transparent;
			this.buttonExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
			this.buttonExport.Location = new System.Drawing.Point(421, 72);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.NoEdit = false;
			this.buttonExport.NoUIModify = false;
			this.buttonExport.OriginalText = "";
			this.buttonExport.Size = new System.Drawing.Size(25, 20);
			this.buttonExport.TabIndex = 9;
			this.toolTipCTFConfiguration.SetToolTip(this.buttonExport, "Browse for default export directory");
			this.buttonExport.UseVisualStyleBackColor = false;
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
			// 
			// labelExport
			// 
			this.labelExport.BackColor = System.Drawing.Color.Transparent;
			this.labelExport.Location = new System.Drawing.Point(32, 74);
			this.labelExport.Name = "labelExport";
			this.labelExport.NoAlign = false;
			this.labelExport.NoEdit = false;
			this.labelExport.NoUIModify = false;
			this.labelExport.OriginalText = "CTF export directory";
			this.labelExport.Size = new System.Drawing.Size(112, 16);
			this.labelExport.TabIndex = 7;
			this.labelExport.Text = "CTF export directory";
			// 
			// textBoxExport
			// 
			this.textBoxExport.Attribute = null;
			this.textBoxExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxExport.CausesValidation = false;
			this.textBoxExport.CurrentItem = -1;
			this.textBoxExport.Description = "";
			this.textBoxExport.Location = new System.Drawing.Point(144, 72);
			this.textBoxExport.Name = "textBoxExport";
			this.textBoxExport.ReadOnlyPermanently = false;
			this.textBoxExport.Size = new System.Drawing.Size(272, 20);
			this.textBoxExport.TabIndex = 8;
			this.textBoxExport.Text = "";
			// 
			// buttonImport
			// 
			this.buttonImport.BackColor = System.Drawing.Color.Transparent;
			this.buttonImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
			this.buttonImport.Location = new System.Drawing.Point(420, 32);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.NoEdit = false;
			this.buttonImport.NoUIModify = false;
			this.buttonImport.OriginalText = "";
			this.buttonImport.Size = new System.Drawing.Size(25, 20);
			this.buttonImport.TabIndex = 3;
			this.toolTipCTFConfiguration.SetToolTip(this.buttonImport, "Browse for default import directory");
			this.buttonImport.UseVisualStyleBackColor = false;
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// textBoxImport
			// 
			this.textBoxImport.Attribute = null;
			this.textBoxImport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxImport.CausesValidation = false;
			this.textBoxImport.CurrentItem = -1;
			this.textBoxImport.Description = "";
			this.textBoxImport.Location = new System.Drawing.Point(144, 32);
			this.textBoxImport.Name = "textBoxImport";
			this.textBoxImport.ReadOnlyPermanently = false;
			this.textBoxImport.Size = new System.Drawing.Size(272, 20);
			this.textBoxImport.TabIndex = 1;
			this.textBoxImport.Text = "";
			// 
			// labelImport
			// 
			this.labelImport.BackColor = System.Drawing.Color.Transparent;
			this.labelImport.Location = new System.Drawing.Point(32, 34);
			this.labelImport.Name = "labelImport";
			this.labelImport.NoAlign = false;
			this.labelImport.NoEdit = false;
			this.labelImport.NoUIModify = false;
			this.labelImport.OriginalText = "CTF import directory";
			this.labelImport.Size = new System.Drawing.Size(112, 16);
			this.labelImport.TabIndex = 0;
			this.labelImport.Text = "CTF import directory";
			// 
			// groupBoxDefaultContainers
			//
            this.groupBoxDefaultContainers.AllowShadingWhenParentIsGroupBox = false;
			this.groupBoxDefaultContainers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxDefaultContainers.BackColor = System.Drawing.SystemColors.Window;
			this.groupBoxDefaultContainers.BorderColor = System.Drawing.Color.Empty;
			this.groupBoxDefaultContainers.BorderWidth = 1;
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxNIDetails);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxSchoolHistory);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxContacts);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxWelshDetails);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxFSMHistoryImport);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxStageAssessments);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxStudentAddress);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxSenHistory);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxLookedAfter);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxBasicDetails);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxAttendance);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxTaskTestsImport);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxTaskOverwriteAssessment);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxProgrammeOfStudy);
			this.groupBoxDefaultContainers.Controls.Add(this.checkBoxExternalExamResult);
			this.groupBoxDefaultContainers.DrawBorder = false;
			this.groupBoxDefaultContainers.GroupBoxStyle = SYMETRO.UserInterfaces.GroupBox.GroupBoxStyleEnum.Styled;
			this.groupBoxDefaultContainers.LargeImage = false;
			this.groupBoxDefaultContainers.Location = new System.Drawing.Point(8, 128);
			this.groupBoxDefaultContainers.Name = "groupBoxDefaultContainers";
			this.groupBoxDefaultContainers.NoEdit = false;
			this.groupBoxDefaultContainers.NoUIModify = false;
			this.groupBoxDefaultContainers.OriginalText = "Data to be Imported by Default";
			this.groupBoxDefaultContainers.PanelColour = System.Drawing.Color.Empty;
			this.groupBoxDefaultContainers.Size = new System.Drawing.Size(620, 120);
			this.groupBoxDefaultContainers.TabIndex = 1;
			this.groupBoxDefaultContainers.TabStop = false;
			this.groupBoxDefaultContainers.Text = "Data to be Imported by Default";
			this.groupBoxDefaultContainers.TitleImage = SYMETRO.UserInterfaces.ButtonImage.None;
			// 
			// checkBoxNIDetails
			// 
			this.checkBoxNIDetails.Attribute = null;
			this.checkBoxNIDetails.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxNIDetails.CausesValidation = false;
			this.checkBoxNIDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxNIDetails.Description = "";
			this.checkBoxNIDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxNIDetails.Location = new System.Drawing.Point(256, 88);
			this.checkBoxNIDetails.Name = "checkBoxNIDetails";
			this.checkBoxNIDetails.ReadOnly = false;
			this.checkBoxNIDetails.Size = new System.Drawing.Size(173, 16);
			this.checkBoxNIDetails.TabIndex = 5;
			this.checkBoxNIDetails.Text = "NI Details";
            this.toolTipCTFConfiguration.SetToolTip(this.checkBoxNIDetails, "Includes the following:");
            
			this.checkBoxNIDetails.Visible = false;
			// 
			// checkBoxSchoolHistory
			// 
			this.checkBoxSchoolHistory.Attribute = null;
			this.checkBoxSchoolHistory.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSchoolHistory.CausesValidation = false;
			this.checkBoxSchoolHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxSchoolHistory.Description = "";
			this.checkBoxSchoolHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxSchoolHistory.Location = new System.Drawing.Point(480, 48);
			this.checkBoxSchoolHistory.Name = "checkBoxSchoolHistory";
			this.checkBoxSchoolHistory.ReadOnly = false;
			this.checkBoxSchoolHistory.Size = new System.Drawing.Size(173, 16);
			this.checkBoxSchoolHistory.TabIndex = 6;
			this.checkBoxSchoolHistory.Text = "School History";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSchoolHistory, "Includes the following:");			
			// 
			// checkBoxContacts
			// 
			this.checkBoxContacts.Attribute = null;
			this.checkBoxContacts.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxContacts.CausesValidation = false;
			this.checkBoxContacts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxContacts.Description = "";
			this.checkBoxContacts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxContacts.Location = new System.Drawing.Point(480, 24);
			this.checkBoxContacts.Name = "checkBoxContacts";
			this.checkBoxContacts.ReadOnly = false;
			this.checkBoxContacts.Size = new System.Drawing.Size(173, 16);
			this.checkBoxContacts.TabIndex = 2;
			this.checkBoxContacts.Text = "Student Contacts";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxContacts, "Includes the following:");
			// 
			// checkBoxWelshDetails
			// 
			this.checkBoxWelshDetails.Attribute = null;
			this.checkBoxWelshDetails.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxWelshDetails.CausesValidation = false;
			this.checkBoxWelshDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxWelshDetails.Description = "";
			this.checkBoxWelshDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxWelshDetails.Location = new System.Drawing.Point(480, 72);
			this.checkBoxWelshDetails.Name = "checkBoxWelshDetails";
			this.checkBoxWelshDetails.ReadOnly = false;
			this.checkBoxWelshDetails.Size = new System.Drawing.Size(173, 16);
			this.checkBoxWelshDetails.TabIndex = 9;
			this.checkBoxWelshDetails.Text = "NAW Details";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxWelshDetails, "Includes the following:");
			this.checkBoxWelshDetails.Visible = false;
			// 
			// checkBoxStageAssessments
			// 			
			this.checkBoxStageAssessments.Attribute = null;
			this.checkBoxStageAssessments.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxStageAssessments.CausesValidation = false;
			this.checkBoxStageAssessments.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxStageAssessments.Description = "";
			this.checkBoxStageAssessments.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxStageAssessments.Location = new System.Drawing.Point(256, 48);
			this.checkBoxStageAssessments.Name = "checkBoxStageAssessments";
			this.checkBoxStageAssessments.ReadOnly = false;
			this.checkBoxStageAssessments.Size = new System.Drawing.Size(173, 16);
			this.checkBoxStageAssessments.TabIndex = 5;
			this.checkBoxStageAssessments.Text = "Assessment Data";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStageAssessments, "Includes the following:");
			this.checkBoxStageAssessments.CheckedChanged += new System.EventHandler(this.checkBoxStageAssessments_CheckedChanged);
			// 
			// checkBoxStudentAddress
			// 
			this.checkBoxStudentAddress.Attribute = null;
			this.checkBoxStudentAddress.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxStudentAddress.CausesValidation = false;
			this.checkBoxStudentAddress.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxStudentAddress.Description = "";
			this.checkBoxStudentAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxStudentAddress.Location = new System.Drawing.Point(256, 24);
			this.checkBoxStudentAddress.Name = "checkBoxStudentAddress";
			this.checkBoxStudentAddress.ReadOnly = false;
			this.checkBoxStudentAddress.Size = new System.Drawing.Size(173, 16);
			this.checkBoxStudentAddress.TabIndex = 1;
			this.checkBoxStudentAddress.Text = "Student Address";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStudentAddress, "Includes the following:");
			// 
			// checkBoxSenHistory
			// 
			this.checkBoxSenHistory.Attribute = null;
			this.checkBoxSenHistory.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSenHistory.CausesValidation = false;
			this.checkBoxSenHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxSenHistory.Description = "";
			this.checkBoxSenHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxSenHistory.Location = new System.Drawing.Point(24, 48);
			this.checkBoxSenHistory.Name = "checkBoxSenHistory";
			this.checkBoxSenHistory.ReadOnly = false;
			this.checkBoxSenHistory.Size = new System.Drawing.Size(173, 16);
			this.checkBoxSenHistory.TabIndex = 4;
			this.checkBoxSenHistory.Text = "SEN Information";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSenHistory, "Includes the following:");
			// 
			// checkBoxProgrammeOfStudy
			// 
			this.checkBoxProgrammeOfStudy.Attribute = null;
			this.checkBoxProgrammeOfStudy.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxProgrammeOfStudy.CausesValidation = false;
			this.checkBoxProgrammeOfStudy.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxProgrammeOfStudy.Description = "";
			this.checkBoxProgrammeOfStudy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxProgrammeOfStudy.Location = new System.Drawing.Point(256, 75);
			this.checkBoxProgrammeOfStudy.Name = "checkBoxProgrammeOfStudy";
			this.checkBoxProgrammeOfStudy.ReadOnly = false;
			this.checkBoxProgrammeOfStudy.AutoSize = true;
			this.checkBoxProgrammeOfStudy.Size = new System.Drawing.Size(230, 16);
			this.checkBoxProgrammeOfStudy.TabIndex = 7;
			this.checkBoxProgrammeOfStudy.Text = "Programme of Study(PoS)     \r\nAssessments";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxProgrammeOfStudy, "Includes the following:");			
			// 
			// checkBoxExternalExamResult
			// 
			this.checkBoxExternalExamResult.Attribute = null;
			this.checkBoxExternalExamResult.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxExternalExamResult.CausesValidation = false;
			this.checkBoxExternalExamResult.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxExternalExamResult.Description = "";
			this.checkBoxExternalExamResult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxExternalExamResult.Location = new System.Drawing.Point(700, 48);
			this.checkBoxExternalExamResult.Name = "checkBoxExternalExamResult";
			this.checkBoxExternalExamResult.ReadOnly = false;
			this.checkBoxExternalExamResult.Size = new System.Drawing.Size(173, 16);
			this.checkBoxExternalExamResult.TabIndex = 7;
			this.checkBoxExternalExamResult.Text = "External Exam Results";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxExternalExamResult, "Includes the following:");			
			// 
			// checkBoxLookedAfter
			// 
			this.checkBoxLookedAfter.Attribute = null;
			this.checkBoxLookedAfter.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxLookedAfter.CausesValidation = false;
			this.checkBoxLookedAfter.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxLookedAfter.Description = "";
			this.checkBoxLookedAfter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxLookedAfter.Location = new System.Drawing.Point(700, 24);
			this.checkBoxLookedAfter.Name = "checkBoxLookedAfter";
			this.checkBoxLookedAfter.ReadOnly = false;
			this.checkBoxLookedAfter.Size = new System.Drawing.Size(173, 16);
			this.checkBoxLookedAfter.TabIndex = 9;
			this.checkBoxLookedAfter.Text = "Looked After";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxLookedAfter, "Includes the following:");			
			// 
			// checkBoxBasicDetails
			// 
			this.checkBoxBasicDetails.Attribute = null;
			this.checkBoxBasicDetails.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxBasicDetails.CausesValidation = false;
			this.checkBoxBasicDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxBasicDetails.Description = "";
			this.checkBoxBasicDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxBasicDetails.Location = new System.Drawing.Point(24, 24);
			this.checkBoxBasicDetails.Name = "checkBoxBasicDetails";
			this.checkBoxBasicDetails.ReadOnly = false;
			this.checkBoxBasicDetails.Size = new System.Drawing.Size(173, 16);
			this.checkBoxBasicDetails.TabIndex = 0;
			this.checkBoxBasicDetails.Text = "Student Basic Details";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxBasicDetails, "Includes the following:");
			// 
			// checkBoxAttendance
			// 
			this.checkBoxAttendance.Attribute = null;
			this.checkBoxAttendance.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAttendance.CausesValidation = false;
			this.checkBoxAttendance.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxAttendance.Description = "";
			this.checkBoxAttendance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxAttendance.Location = new System.Drawing.Point(24, 72);
			this.checkBoxAttendance.Name = "checkBoxAttendance";
			this.checkBoxAttendance.ReadOnly = false;
			this.checkBoxAttendance.Size = new System.Drawing.Size(173, 16);
			this.checkBoxAttendance.TabIndex = 7;
			this.checkBoxAttendance.Text = "Attendance Summary";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxAttendance, "Includes the following:");
			// 
			// checkBoxSchoolHistoryExport
			// 
			this.checkBoxSchoolHistoryExport.Attribute = null;
			this.checkBoxSchoolHistoryExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSchoolHistoryExport.CausesValidation = false;
			this.checkBoxSchoolHistoryExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxSchoolHistoryExport.Description = "";
			this.checkBoxSchoolHistoryExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxSchoolHistoryExport.Location = new System.Drawing.Point(480, 48);
			this.checkBoxSchoolHistoryExport.Name = "checkBoxSchoolHistoryExport";
			this.checkBoxSchoolHistoryExport.ReadOnly = false;
			this.checkBoxSchoolHistoryExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxSchoolHistoryExport.TabIndex = 7;
			this.checkBoxSchoolHistoryExport.Text = "School History";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSchoolHistoryExport, "Includes the following:");
			// 
			// checkBoxContactsExport
			// 
			this.checkBoxContactsExport.Attribute = null;
			this.checkBoxContactsExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxContactsExport.CausesValidation = false;
			this.checkBoxContactsExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxContactsExport.Description = "";
			this.checkBoxContactsExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxContactsExport.Location = new System.Drawing.Point(480, 24);
			this.checkBoxContactsExport.Name = "checkBoxContactsExport";
			this.checkBoxContactsExport.ReadOnly = false;
			this.checkBoxContactsExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxContactsExport.TabIndex = 2;
			this.checkBoxContactsExport.Text = "Student Contacts";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxContactsExport, "Includes the following:");

			// 
			// checkBoxWelshDetailsExport
			// 
			this.checkBoxWelshDetailsExport.Attribute = null;
			this.checkBoxWelshDetailsExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxWelshDetailsExport.CausesValidation = false;
			this.checkBoxWelshDetailsExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxWelshDetailsExport.Description = "";
			this.checkBoxWelshDetailsExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxWelshDetailsExport.Location = new System.Drawing.Point(480, 72);
			this.checkBoxWelshDetailsExport.Name = "checkBoxWelshDetailsExport";
			this.checkBoxWelshDetailsExport.ReadOnly = false;
			this.checkBoxWelshDetailsExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxWelshDetailsExport.TabIndex = 10;
			this.checkBoxWelshDetailsExport.Text = "NAW Details";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxWelshDetailsExport, "Includes the following:");
			this.checkBoxWelshDetailsExport.Visible = false;
			// 
			// checkBoxFSMHistoryImport
			// 
			this.checkBoxFSMHistoryImport.Attribute = null;
			this.checkBoxFSMHistoryImport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxFSMHistoryImport.CausesValidation = false;
			this.checkBoxFSMHistoryImport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxFSMHistoryImport.Description = "";
			this.checkBoxFSMHistoryImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxFSMHistoryImport.Location = new System.Drawing.Point(700, 24);
			this.checkBoxFSMHistoryImport.Name = "checkBoxFSMHistoryImport";
			this.checkBoxFSMHistoryImport.ReadOnly = false;
			this.checkBoxFSMHistoryImport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxFSMHistoryImport.TabIndex = 3;
			this.checkBoxFSMHistoryImport.Text = "FSM History";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxFSMHistoryImport, "Includes the following:");
			// 
			// checkBoxFSMHistoryExport
			// 
			this.checkBoxFSMHistoryExport.Attribute = null;
			this.checkBoxFSMHistoryExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxFSMHistoryExport.CausesValidation = false;
			this.checkBoxFSMHistoryExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxFSMHistoryExport.Description = "";
			this.checkBoxFSMHistoryExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxFSMHistoryExport.Location = new System.Drawing.Point(700, 24);
			this.checkBoxFSMHistoryExport.Name = "checkBoxFSMHistoryExport";
			this.checkBoxFSMHistoryExport.ReadOnly = false;
			this.checkBoxFSMHistoryExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxFSMHistoryExport.TabIndex = 3;
			this.checkBoxFSMHistoryExport.Text = "FSM History";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxFSMHistoryExport, "Includes the following:");
			// 
			// checkBoxStageAssessmentsExport
			// 
			this.checkBoxStageAssessmentsExport.Attribute = null;
			this.checkBoxStageAssessmentsExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxStageAssessmentsExport.CausesValidation = false;
			this.checkBoxStageAssessmentsExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxStageAssessmentsExport.Description = "";
			this.checkBoxStageAssessmentsExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxStageAssessmentsExport.Location = new System.Drawing.Point(256, 48);
			this.checkBoxStageAssessmentsExport.Name = "checkBoxStageAssessmentsExport";
			this.checkBoxStageAssessmentsExport.ReadOnly = false;
			this.checkBoxStageAssessmentsExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxStageAssessmentsExport.TabIndex = 5;
			this.checkBoxStageAssessmentsExport.Text = "Assessment Data";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStageAssessmentsExport, "Includes the following:");
			this.checkBoxStageAssessmentsExport.CheckedChanged += new System.EventHandler(this.checkBoxStageAssessmentsExport_CheckedChanged);
			// 
			// checkBoxStudentAddressExport
			// 
			this.checkBoxStudentAddressExport.Attribute = null;
			this.checkBoxStudentAddressExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxStudentAddressExport.CausesValidation = false;
			this.checkBoxStudentAddressExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxStudentAddressExport.Description = "";
			this.checkBoxStudentAddressExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxStudentAddressExport.Location = new System.Drawing.Point(256, 24);
			this.checkBoxStudentAddressExport.Name = "checkBoxStudentAddressExport";
			this.checkBoxStudentAddressExport.ReadOnly = false;
			this.checkBoxStudentAddressExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxStudentAddressExport.TabIndex = 1;
			this.checkBoxStudentAddressExport.Text = "Student Address";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStudentAddressExport, "Includes the following:");
			// 
			// checkBoxSenHistoryExport
			// 
			this.checkBoxSenHistoryExport.Attribute = null;
			this.checkBoxSenHistoryExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSenHistoryExport.CausesValidation = false;
			this.checkBoxSenHistoryExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxSenHistoryExport.Description = "";
			this.checkBoxSenHistoryExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxSenHistoryExport.Location = new System.Drawing.Point(24, 48);
			this.checkBoxSenHistoryExport.Name = "checkBoxSenHistoryExport";
			this.checkBoxSenHistoryExport.ReadOnly = false;
			this.checkBoxSenHistoryExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxSenHistoryExport.TabIndex = 4;
			this.checkBoxSenHistoryExport.Text = "SEN Information";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSenHistoryExport, "Includes the following:");
			// 
			// checkBoxProgrammeOfStudyExport
			// 
			this.checkBoxProgrammeOfStudyExport.Attribute = null;
			this.checkBoxProgrammeOfStudyExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxProgrammeOfStudyExport.CausesValidation = false;
			this.checkBoxProgrammeOfStudyExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxProgrammeOfStudyExport.Description = "";
			this.checkBoxProgrammeOfStudyExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxProgrammeOfStudyExport.Location = new System.Drawing.Point(256, 82);
			this.checkBoxProgrammeOfStudyExport.Name = "checkBoxProgrammeOfStudyExport";
			this.checkBoxProgrammeOfStudyExport.ReadOnly = false;
			this.checkBoxProgrammeOfStudyExport.AutoSize = true;
			this.checkBoxProgrammeOfStudyExport.Size = new System.Drawing.Size(230, 16);
			this.checkBoxProgrammeOfStudyExport.TabIndex = 11;
			this.checkBoxProgrammeOfStudyExport.Text = "Programme of Study(PoS)     \r\nAssessments";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxProgrammeOfStudyExport, "Includes the following:");						
			// 
			// checkBoxLookedAfterExport
			// 
			this.checkBoxLookedAfterExport.Attribute = null;
			this.checkBoxLookedAfterExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxLookedAfterExport.CausesValidation = false;
			this.checkBoxLookedAfterExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxLookedAfterExport.Description = "";
			this.checkBoxLookedAfterExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxLookedAfterExport.Location = new System.Drawing.Point(680, 24);
			this.checkBoxLookedAfterExport.Name = "checkBoxLookedAfterExport";
			this.checkBoxLookedAfterExport.ReadOnly = false;
			this.checkBoxLookedAfterExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxLookedAfterExport.TabIndex = 9;
			this.checkBoxLookedAfterExport.Text = "Looked After";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxLookedAfterExport, "Includes the following:");
			// 
			// checkBoxExternalExamResultExport
			// 
			this.checkBoxExternalExamResultExport.Attribute = null;
			this.checkBoxExternalExamResultExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxExternalExamResultExport.CausesValidation = false;
			this.checkBoxExternalExamResultExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxExternalExamResultExport.Description = "";
			this.checkBoxExternalExamResultExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxExternalExamResultExport.Location = new System.Drawing.Point(700, 53);
			this.checkBoxExternalExamResultExport.Name = "checkBoxExternalExamResultExport";
			this.checkBoxExternalExamResultExport.ReadOnly = false;
			this.checkBoxExternalExamResultExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxExternalExamResultExport.TabIndex = 11;
			this.checkBoxExternalExamResultExport.Text = "External Exam Results";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxExternalExamResultExport, "Includes the following:");		
			// 
			// checkBoxBasicDetailsExport
			// 
			this.checkBoxBasicDetailsExport.Attribute = null;
			this.checkBoxBasicDetailsExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxBasicDetailsExport.CausesValidation = false;
			this.checkBoxBasicDetailsExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxBasicDetailsExport.Description = "";
			this.checkBoxBasicDetailsExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxBasicDetailsExport.Location = new System.Drawing.Point(24, 24);
			this.checkBoxBasicDetailsExport.Name = "checkBoxBasicDetailsExport";
			this.checkBoxBasicDetailsExport.ReadOnly = false;
			this.checkBoxBasicDetailsExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxBasicDetailsExport.TabIndex = 0;
			this.checkBoxBasicDetailsExport.Text = "Student Basic Details";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxBasicDetailsExport, "Includes the following:");
			// 
			// checkBoxAttendanceExport
			// 
			this.checkBoxAttendanceExport.Attribute = null;
			this.checkBoxAttendanceExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAttendanceExport.CausesValidation = false;
			this.checkBoxAttendanceExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxAttendanceExport.Description = "";
			this.checkBoxAttendanceExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxAttendanceExport.Location = new System.Drawing.Point(24, 72);
			this.checkBoxAttendanceExport.Name = "checkBoxAttendanceExport";
			this.checkBoxAttendanceExport.ReadOnly = false;
			this.checkBoxAttendanceExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxAttendanceExport.TabIndex = 8;
			this.checkBoxAttendanceExport.Text = "Attendance Summary";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxAttendanceExport, "Includes the following:");
			// 
			// checkBoxNIDetailsExport
			// 
			this.checkBoxNIDetailsExport.Attribute = null;
			this.checkBoxNIDetailsExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxNIDetailsExport.CausesValidation = false;
			this.checkBoxNIDetailsExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxNIDetailsExport.Description = "";
			this.checkBoxNIDetailsExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxNIDetailsExport.Location = new System.Drawing.Point(24, 96);
			this.checkBoxNIDetailsExport.Name = "checkBoxNIDetailsExport";
			this.checkBoxNIDetailsExport.ReadOnly = false;
			this.checkBoxNIDetailsExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxNIDetailsExport.TabIndex = 5;
			this.checkBoxNIDetailsExport.Text = "NI Details";
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxNIDetailsExport, "Includes the following:");
            
			this.checkBoxNIDetailsExport.Visible = false;
			// 
			// checkBoxTaskTestsExport
			// 
			this.checkBoxTaskTestsExport.Attribute = null;
			this.checkBoxTaskTestsExport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxTaskTestsExport.CausesValidation = false;
			this.checkBoxTaskTestsExport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxTaskTestsExport.Description = "";
			this.checkBoxTaskTestsExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxTaskTestsExport.Location = new System.Drawing.Point(256, 64);
			this.checkBoxTaskTestsExport.Name = "checkBoxTaskTestsExport";
			this.checkBoxTaskTestsExport.ReadOnly = false;
			this.checkBoxTaskTestsExport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxTaskTestsExport.TabIndex = 6;
			this.checkBoxTaskTestsExport.Text = "Include KS1 Tasks/Tests";
			this.checkBoxTaskTestsExport.Visible = false;
			// 
			// checkBoxTaskTestsImport
			// 
			this.checkBoxTaskTestsImport.Attribute = null;
			this.checkBoxTaskTestsImport.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxTaskTestsImport.CausesValidation = false;
			this.checkBoxTaskTestsImport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxTaskTestsImport.Description = "";
			this.checkBoxTaskTestsImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxTaskTestsImport.Location = new System.Drawing.Point(256, 64);
			this.checkBoxTaskTestsImport.Name = "checkBoxTaskTestsImport";
			this.checkBoxTaskTestsImport.ReadOnly = false;
			this.checkBoxTaskTestsImport.Size = new System.Drawing.Size(173, 16);
			this.checkBoxTaskTestsImport.TabIndex = 6;
			this.checkBoxTaskTestsImport.Text = "Exclude KS1";
			this.checkBoxTaskTestsImport.Visible = false;
			// 
			// checkBoxTaskOverwriteAssessment
			// 
			this.checkBoxTaskOverwriteAssessment.Attribute = null;
			this.checkBoxTaskOverwriteAssessment.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxTaskOverwriteAssessment.CausesValidation = false;
			this.checkBoxTaskOverwriteAssessment.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxTaskOverwriteAssessment.Description = "";
			this.checkBoxTaskOverwriteAssessment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxTaskOverwriteAssessment.Location = new System.Drawing.Point(256, 64);
			this.checkBoxTaskOverwriteAssessment.Name = "checkBoxTaskOverwriteAssessment";
			this.checkBoxTaskOverwriteAssessment.ReadOnly = false;
			this.checkBoxTaskOverwriteAssessment.Size = new System.Drawing.Size(173, 16);
			this.checkBoxTaskOverwriteAssessment.TabIndex = 6;
			this.checkBoxTaskOverwriteAssessment.Text = "Overwrite Assessment Data";
			this.checkBoxTaskOverwriteAssessment.Visible = false;
			// 
			// groupBoxDefaultContainersExport
			//			
            this.groupBoxDefaultContainersExport.AllowShadingWhenParentIsGroupBox = false;
			this.groupBoxDefaultContainersExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxDefaultContainersExport.BackColor = System.Drawing.SystemColors.Window;
			this.groupBoxDefaultContainersExport.BorderColor = System.Drawing.Color.Empty;
			this.groupBoxDefaultContainersExport.BorderWidth = 1;
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxNIDetailsExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxTaskTestsExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.comboBoxCollectAttendance);
			this.groupBoxDefaultContainersExport.Controls.Add(this.labelCollectAttendance);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxSchoolHistoryExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxContactsExport);
			//17/11/2004 CTFDOWNLOADWALES-108
			//Added the check box welshdetails export
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxWelshDetailsExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxFSMHistoryExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxStageAssessmentsExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxStudentAddressExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxSenHistoryExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxLookedAfterExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxBasicDetailsExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxAttendanceExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxProgrammeOfStudyExport);
			this.groupBoxDefaultContainersExport.Controls.Add(this.checkBoxExternalExamResultExport);
			this.groupBoxDefaultContainersExport.DrawBorder = false;
			this.groupBoxDefaultContainersExport.GroupBoxStyle = SYMETRO.UserInterfaces.GroupBox.GroupBoxStyleEnum.Styled;
			this.groupBoxDefaultContainersExport.LargeImage = false;
			this.groupBoxDefaultContainersExport.Location = new System.Drawing.Point(8, 256);
			this.groupBoxDefaultContainersExport.Name = "groupBoxDefaultContainersExport";
			this.groupBoxDefaultContainersExport.NoEdit = false;
			this.groupBoxDefaultContainersExport.NoUIModify = false;
			this.groupBoxDefaultContainersExport.OriginalText = "Data to be Exported by Default";
			this.groupBoxDefaultContainersExport.PanelColour = System.Drawing.Color.Empty;
			this.groupBoxDefaultContainersExport.Size = new System.Drawing.Size(620, 152);
			this.groupBoxDefaultContainersExport.TabIndex = 2;
			this.groupBoxDefaultContainersExport.TabStop = false;
			this.groupBoxDefaultContainersExport.Text = "Data to be Exported by Default";
			this.groupBoxDefaultContainersExport.TitleImage = SYMETRO.UserInterfaces.ButtonImage.None;
			// 
			// comboBoxCollectAttendance
			//
			this.comboBoxCollectAttendance.AllowDrop = true;
			this.comboBoxCollectAttendance.Attribute = null;
			this.comboBoxCollectAttendance.CausesValidation = false;
			this.comboBoxCollectAttendance.Description = "";
			this.comboBoxCollectAttendance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxCollectAttendance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCollectAttendance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxCollectAttendance.HideInactiveItems = true;
			this.comboBoxCollectAttendance.Location = new System.Drawing.Point(144, 112);
			this.comboBoxCollectAttendance.Name = "comboBoxCollectAttendance";
			this.comboBoxCollectAttendance.ReadOnly = false;
			this.comboBoxCollectAttendance.Size = new System.Drawing.Size(200, 21);
			this.comboBoxCollectAttendance.TabIndex = 13;
			// 
			// labelCollectAttendance
			// 
			this.labelCollectAttendance.BackColor = System.Drawing.Color.Transparent;
			this.labelCollectAttendance.Location = new System.Drawing.Point(24, 112);
			this.labelCollectAttendance.Name = "labelCollectAttendance";
			this.labelCollectAttendance.NoAlign = false;
			this.labelCollectAttendance.NoEdit = false;
			this.labelCollectAttendance.NoUIModify = false;
			this.labelCollectAttendance.OriginalText = "Collect Attendance Data From";
			this.labelCollectAttendance.Size = new System.Drawing.Size(104, 28);
			this.labelCollectAttendance.TabIndex = 12;
			this.labelCollectAttendance.Text = "Collect Attendance Data From";
			// 
			// groupBoxDestination
			// 
            this.groupBoxDestination.AllowShadingWhenParentIsGroupBox = false;
			this.groupBoxDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxDestination.BackColor = System.Drawing.SystemColors.Window;
			this.groupBoxDestination.BorderColor = System.Drawing.Color.Empty;
			this.groupBoxDestination.BorderWidth = 1;
            this.groupBoxDestination.Controls.Add(this.maintainedListViewDestinations);
			this.groupBoxDestination.DrawBorder = false;
			this.groupBoxDestination.GroupBoxStyle = SYMETRO.UserInterfaces.GroupBox.GroupBoxStyleEnum.Styled;
			this.groupBoxDestination.LargeImage = false;
			this.groupBoxDestination.Location = new System.Drawing.Point(8, 417);
            this.groupBoxDestination.Name = "groupBoxDestination";
			this.groupBoxDestination.NoEdit = false;
			this.groupBoxDestination.NoUIModify = false;
			this.groupBoxDestination.OriginalText = "Alternative Destinations";
			this.groupBoxDestination.PanelColour = System.Drawing.Color.Empty;
			//w15075:  remove welsh destiantions, remove space where welsh destination would have been
            this.groupBoxDestination.Size = new System.Drawing.Size(620, 128);
			this.groupBoxDestination.TabIndex = 3;
			this.groupBoxDestination.TabStop = false;
			this.groupBoxDestination.Text = "Alternative Destinations";
			this.groupBoxDestination.TitleImage = SYMETRO.UserInterfaces.ButtonImage.None;
			// 
			// maintainedListViewDestinations
			//
			this.maintainedListViewDestinations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.maintainedListViewDestinations.Attribute = null;
			this.maintainedListViewDestinations.AutoResetToolBarWidth = true;
			this.maintainedListViewDestinations.BackColor = System.Drawing.Color.Transparent;
			this.maintainedListViewDestinations.CausesValidation = false;
			this.maintainedListViewDestinations.Description = "";
			this.maintainedListViewDestinations.InfomationDomain = SYMETRO.Entities.InformationDomainEnum.Global;
			this.maintainedListViewDestinations.Location = new System.Drawing.Point(8, 24);
            this.maintainedListViewDestinations.Name = "maintainedListViewDestinations";
			this.maintainedListViewDestinations.Size = new System.Drawing.Size(568, 100);
			this.maintainedListViewDestinations.TabIndex = 0;
			// 
			// columnHeaderCode
			// 
			this.columnHeaderCode.Text = "Code";
			this.columnHeaderCode.Width = 75;
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			this.columnHeaderDescription.Width = 300;
			// 
			// CTFConfiguration
			// 
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
			this.HasLinkPanel = false;
			this.LinkBarVisible = false;
			this.Name = "CTFConfiguration";
			this.Size = new System.Drawing.Size(852, 688);
			this.CloseRequest += new System.ComponentModel.CancelEventHandler(this.basicClose);
			this.Load += new System.EventHandler(this.CTFConfiguration_Load);
			this.pnlClient.ResumeLayout(false);
			this.groupBoxDirectoryDetails.ResumeLayout(false);
			this.groupBoxDirectoryDetails.PerformLayout();
			this.groupBoxDefaultContainers.ResumeLayout(false);
			this.groupBoxDefaultContainersExport.ResumeLayout(false);
			this.groupBoxDestination.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code
	
		/// <summary>
		/// Called when the user attempts to close the <see cref="CTFConfiguration"/> user control.
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="e">The Cancel Event Args</param>
		private void basicClose(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled when the user picks Cancel at the save prompt; the status bar
			// is cleared whatever the answer.
			e.Cancel = !QueryCloseContainer();
			Cache.StatusMessage(EMPTYSTRING, UserMessageEventEnum.Okay);
		}

		/// <summary>
		/// Called when the user changes any input on the form.
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="args">Event Args</param>
		protected void userInputEvent(object sender, EventArgs args)
		{
			// Every user input, list change and folder pick ends here, so Save and Undo always
			// reflect the latest state.
			dataChanged();
		}
		
		/// <summary>
		/// methods to be called when the user selects import folder button
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="e">Event Args</param>
		private void buttonImport_Click(object sender, System.EventArgs e)
		{
            // The using block disposes the dialog whether or not a folder was chosen.
            using(FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog())
            {
                // The dialog opens at the folder currently in the text box.
                folderBrowserDlg.SelectedPath = textBoxImport.Text;

                DialogResult dResult = folderBrowserDlg.ShowDialog();
                if (dResult == DialogResult.OK)
                {
                    string selectedPath = folderBrowserDlg.SelectedPath;
                    // An empty selection leaves the stored import folder unchanged.
                    if ( selectedPath != EMPTYSTRING)
                    {
                        // The new path is written to the attribute, and the text box is then given
                        // that attribute again so that it shows the new value.
                        hostedProcess.ConfigurationSettingEntity.ImportFolderAttribute.Value = selectedPath;
                        textBoxImport.Attribute = hostedProcess.ConfigurationSettingEntity.ImportFolderAttribute;
                    }
                }
            }

			// Runs after Cancel too; it only recomputes the Save and Undo states.
			dataChanged();
		}
		
		/// <summary>
		/// methods to be called when the user selects export folder button
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="e">Event Args</param>
		private void buttonExport_Click(object sender, System.EventArgs e)
		{
            using (FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog())
            {
                // Same flow as the import button, but for the export folder attribute.
                folderBrowserDlg.SelectedPath = textBoxExport.Text;

                DialogResult dResult = folderBrowserDlg.ShowDialog();
                if (dResult == DialogResult.OK)
                {
                    string selectedPath = folderBrowserDlg.SelectedPath;
                    if (selectedPath != EMPTYSTRING)
                    {
                        hostedProcess.ConfigurationSettingEntity.ExportFolderAttribute.Value = selectedPath;
                        textBoxExport.Attribute = hostedProcess.ConfigurationSettingEntity.ExportFolderAttribute;
                    }
                }
            }

			dataChanged();
		}

		/// <summary>
		/// Methods to be called when the user selects buttonSecurityMessage.
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="e">Event Args</param>
		private void buttonSecurityMessage_Click(object sender, System.EventArgs e)
		{
			// Replaces whatever message the box held with fixed default text, then updates Save
			// and Undo.
			textBoxSecurityMessage.Text = "This report contains sensitive information.";
			dataChanged();
		}

		/// <summary>
		/// methods to be called when the user selects a toolbar LEFT button
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="e">Event Args</param>
		private void toolBarLeft_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
		
			// Only Save and Undo are handled; other left toolbar buttons are hidden in
			// InitializeComponent or handled elsewhere.
			if (e.Button == toolBarButtonSave)
			{
				saveDetails();
			}
		
			if (e.Button == toolBarButtonUndo)
			{
				undoChanges();
			}
		}

		#region Events handlers for source destinations
		/// <summary>
		/// Double click means edit
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="args">Event Args</param>
		private void maintainedListViewDestinations_ListDoubleClicked(object sender, EventArgs args)
		{
			// Edit is enabled whenever the list has any row, so a double-click still goes through
			// editDestination's own single-selection check.
			if(this.maintainedListViewDestinations.toolBarButtonEdit.Enabled)
				editDestination();
		}

		/// <summary>
		/// methods to be called when the user selects toolbar button
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="args">Event Args</param>
		private void maintainedListViewDestinations_ToolBarButtonClicked(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs args)
		{
			// Each branch returns, so only one action runs for a click; buttons not listed are
			// ignored.
			if (args.Button == maintainedListViewDestinations.toolBarButtonAdd)
			{
				addDestination();
				return;
			}
			if (args.Button == maintainedListViewDestinations.toolBarButtonEdit)
			{
				editDestination();
				return;
			}
			if (args.Button == maintainedListViewDestinations.toolBarButtonDelete)
			{
				deleteDestination();
				return;
			}
		}

		/// <summary>
		/// methods to be called when the selected destination changes
		/// </summary>
		/// <param name="sender">Object causing the event</param>
		/// <param name="args">Event Args</param>
		private void maintainedListViewDestinations_SelectedIndexChanged(object sender, EventArgs args)
		{
			setButtonStates();
		}
		#endregion
		#region events for destination, used for source and target schools

		///<summary>
		/// Open dialog for adding a destination
		/// <seealso cref="CTFDestinationDialog"/>
		/// </summary>
		private void addDestination()
		{
			// A fresh destination object is made first but is added to the process only if the
			// dialog returns OK, so Cancel discards it.
			CTFDestination destination = hostedProcess.GetNewDestination();
			using(CTFDestinationDialog dialog = new CTFDestinationDialog())
			{
				// The last argument, true, is passed for a new destination; editDestination passes
				// false.
				dialog.Display(destination, hostedProcess, true);
				if ( dialog.ShowDialog() == DialogResult.OK )
				{
					hostedProcess.AddDestination(destination);
					// Refreshes the list from the bound collection so the new row appears.
					maintainedListViewDestinations.Editor.CopyAttributeToControl();
					// Selects the destination just added.
					SENUtilities.HighlightObject(maintainedListViewDestinations, destination);
					// Marks the form changed so Save and Undo become available.
					userInputEvent(this, EventArgs.Empty);
				}
			}
		}
        
		///<summary>
		/// Delete the selected destination
		/// <seealso cref="CTFDestination"/>
		/// </summary>
		private void deleteDestination()
		{
			// Runs only when exactly one row is selected; with none or several it does nothing.
			if(maintainedListViewDestinations.SelectedItems.Count == 1)
			{
				CTFDestination destination  = maintainedListViewDestinations.SelectedItems[0].Tag as CTFDestination;
				if (destination  != null )
				{
					// The next row to select is found before the delete, while the selected row is
					// still in the list.
					object newSelectedObject = SENUtilities.FindNewActiveObject(maintainedListViewDestinations.SelectedItems[0]);
					hostedProcess.DeleteDestination(destination);
                    maintainedListViewDestinations.Editor.CopyAttributeToControl();
					// Button states are checked again because removing the last row must disable
					// Edit and Delete.
					setButtonStates();
					SENUtilities.HighlightObject(maintainedListViewDestinations, newSelectedObject);
					userInputEvent(this, EventArgs.Empty);
				}
			}
		}
		///<summary>
		/// Open dialog for editing a destination
		/// <seealso cref="CTFDestination"/>
		/// </summary>
		private void editDestination()
		{
			if (maintainedListViewDestinations.SelectedItems.Count == 1)
			{
				CTFDestination destination = maintainedListViewDestinations.SelectedItems[0].Tag as CTFDestination;
				if (destination != null)
				{
					// The dialog edits a copy, so Cancel leaves the original untouched; on OK,
					// UpdateNeed applies the copy to the original.
					CTFDestination copy = new CTFDestination(destination);
					using(CTFDestinationDialog dialog = new CTFDestinationDialog())
					{
						dialog.Display(copy, hostedProcess, false);
						if ( dialog.ShowDialog() == DialogResult.OK )
						{
							hostedProcess.UpdateNeed(destination, copy);
							maintainedListViewDestinations.Editor.CopyAttributeToControl();
							// The original destination, not the copy, is highlighted, since it is
							// the object held in the list.
							SENUtilities.HighlightObject( maintainedListViewDestinations, destination );
							userInputEvent(this, EventArgs.Empty);
						}
					}
				}
			}
		}

		#endregion
        
		///<summary>
		///method to be used to update data changed state
		///</summary>
		private void dataChanged()
		{
			// Valid is called for its effect on the entity; its return value is not used here.
			hostedProcess.ConfigurationSettingEntity.Valid();
			// Save is enabled if either the settings or the destination list has changed; Undo
			// uses the same test.
			toolBarButtonSave.Enabled = hostedProcess.ConfigurationSettingEntity.Changed() || hostedProcess.CTFDestinationCollection.Changed();
			toolBarButtonUndo.Enabled = hostedProcess.ConfigurationSettingEntity.Changed() || hostedProcess.CTFDestinationCollection.Changed();
		}
		#endregion

		#region Binding Attributes
		/// <summary>
		/// Called on load and again after every save and undo, so the controls always point at the
		/// attributes of the currently loaded entity.
		/// </summary>
		private void bindControlsToAttributes()
		{
			textBoxImport.Attribute = hostedProcess.ConfigurationSettingEntity.ImportFolderAttribute;
			textBoxExport.Attribute = hostedProcess.ConfigurationSettingEntity.ExportFolderAttribute;
			checkBoxAttendance.Attribute = hostedProcess.ConfigurationSettingEntity.AttendanceAttribute;
			checkBoxBasicDetails.Attribute = hostedProcess.ConfigurationSettingEntity.BasicDetailsAttribute;
			checkBoxContacts.Attribute = hostedProcess.ConfigurationSettingEntity.ContactsAttribute;
			checkBoxLookedAfter.Attribute = hostedProcess.ConfigurationSettingEntity.LookedAfterAttribute;
			checkBoxSchoolHistory.Attribute = hostedProcess.ConfigurationSettingEntity.SchoolHistoryAttribute;
			checkBoxSenHistory.Attribute = hostedProcess.ConfigurationSettingEntity.SenHistoryAttribute;
			checkBoxStageAssessments.Attribute = hostedProcess.ConfigurationSettingEntity.StageAssessmentsAttribute;
			checkBoxStudentAddress.Attribute = hostedProcess.ConfigurationSettingEntity.StudentAddressAttribute;
			checkBoxWelshDetails.Attribute = hostedProcess.ConfigurationSettingEntity.WelshDetailsAttribute;


			checkBoxAttendanceExport.Attribute = hostedProcess.ConfigurationSettingEntity.AttendanceExportAttribute;
			checkBoxBasicDetailsExport.Attribute = hostedProcess.ConfigurationSettingEntity.BasicDetailsExportAttribute;
			checkBoxContactsExport.Attribute = hostedProcess.ConfigurationSettingEntity.ContactsExportAttribute;
			checkBoxLookedAfterExport.Attribute = hostedProcess.ConfigurationSettingEntity.LookedAfterExportAttribute;
			checkBoxSchoolHistoryExport.Attribute = hostedProcess.ConfigurationSettingEntity.SchoolHistoryExportAttribute;
			checkBoxSenHistoryExport.Attribute = hostedProcess.ConfigurationSettingEntity.SenHistoryExportAttribute;
			checkBoxStageAssessmentsExport.Attribute = hostedProcess.ConfigurationSettingEntity.StageAssessmentsExportAttribute;
			checkBoxStudentAddressExport.Attribute = hostedProcess.ConfigurationSettingEntity.StudentAddressExportAttribute;
			checkBoxWelshDetailsExport.Attribute = hostedProcess.ConfigurationSettingEntity.WelshDetailsExportAttribute;
			checkBoxFSMHistoryImport.Attribute = hostedProcess.ConfigurationSettingEntity.FSMHistoryImportAttribute;
			checkBoxFSMHistoryExport.Attribute = hostedProcess.ConfigurationSettingEntity.FSMHistoryExportAttribute;
			checkBoxTaskTestsExport.Attribute = hostedProcess.ConfigurationSettingEntity.KeyStage1TestExportAttribute;
			checkBoxTaskTestsImport.Attribute = hostedProcess.ConfigurationSettingEntity.KeyStage1TestImportAttribute;
			checkBoxTaskOverwriteAssessment.Attribute = hostedProcess.ConfigurationSettingEntity.OverwriteAssessmentAttribute;
			checkBoxProgrammeOfStudy.Attribute = hostedProcess.ConfigurationSettingEntity.ProgrammeOfStudyAttribute;
			checkBoxProgrammeOfStudyExport.Attribute = hostedProcess.ConfigurationSettingEntity.ProgrammeOfStudyExportAttribute;
			checkBoxExternalExamResult.Attribute = hostedProcess.ConfigurationSettingEntity.ExternalExamResultsAttribute;
			checkBoxExternalExamResultExport.Attribute = hostedProcess.ConfigurationSettingEntity.ExternaExamResultsExportAttribute;
			// Only England and Northern Ireland set up the KS1 and overwrite checkboxes here; for
			// other regions they keep their designer state.
			if(region == CTFConfiguration.ENGLAND || region == CTFConfiguration.N_IRELAND)
			{
				checkBoxTaskTestsExport.BackColor = Color.Transparent;
				// The enabled state copies the stored Assessment Data flags, matching what the
				// CheckedChanged handlers do when the user ticks or unticks them.
				checkBoxTaskTestsExport.Enabled = hostedProcess.ConfigurationSettingEntity.StageAssessmentsExport;
				checkBoxTaskTestsImport.BackColor = Color.Transparent;
				checkBoxTaskTestsImport.Enabled = hostedProcess.ConfigurationSettingEntity.StageAssessments;
				checkBoxTaskOverwriteAssessment.BackColor = Color.Transparent;
				checkBoxTaskOverwriteAssessment.Enabled = hostedProcess.ConfigurationSettingEntity.StageAssessments;
			}

			// Bound after fillLookups has added the two choices, so the attribute can match one of
			// them.
			comboBoxCollectAttendance.Attribute = hostedProcess.ConfigurationSettingEntity.CollectAttendanceExportAttribute;
			checkBoxNIDetails.Attribute = hostedProcess.ConfigurationSettingEntity.NIDetailsAttribute;
			checkBoxNIDetailsExport.Attribute = hostedProcess.ConfigurationSettingEntity.NIDetailsExportAttribute;
			textBoxSecurityMessage.Attribute = hostedProcess.ConfigurationSettingEntity.SecurityMessageAttribute;
			
			// Binds the list to the destination collection and copies the list's Description onto
			// that collection.
			setAttribute(this.maintainedListViewDestinations, hostedProcess.CTFDestinationCollection);
		}
		#endregion

		#region CTF Configuration

		/// <summary>
		/// Search for the student.
		/// </summary>
		/// <param name="entity">The entity to search for. In this case has no effect.</param>
		public void Search(IIDEntity entity)
		{
				
			{
				// Loads the given entity only when checkDataChange says the pending changes were
				// saved or may be dropped.
				if(checkDataChange())
				{
					// new fetch
					hostedProcess.Populate( entity );
					ContextMenuLink.CurrentEntity = entity;
					populate();
				}
			}
		}
		
		/// <summary>
		/// method states whether the validation of the entity data was successful
		/// </summary>
		/// <returns>True indicates that the entity data is valid, false indicates otherwise</returns>
		private Boolean Valid()
		{
			// Checks the whole process, settings and destinations together, not only the settings
			// entity.
			return hostedProcess.Valid();
		}
		
		///<summary>
		/// check if current record has had data changed, if so request
		/// to save it.
		/// <returns><b>True</b> if changed data is saved, or acceptable to loose, <b>False</b> otherwise </returns>
		///</summary>
		private Boolean checkDataChange()
		{
			// Starts as true, so a record with no changes always lets the caller move on.
			Boolean clear = true;
			// has been changed
			if (hostedProcess.Changed())
			{
				// Cancel keeps the current record; Yes saves and passes only when the data validates;
				// any other answer leaves clear as true.
				switch ( Utilities.AskUnsavedData() )
				{
					case DialogResult.Cancel:
					{
						// old model won't allow quit
						clear = false;
						break;
					}
					case DialogResult.Yes:
					{
						// We are only saving lookups that were amended so no need to validate
						// all the details on the form each time.
					
						if (!Valid())
						{
							// Only the first validation error is reported, in the status bar, and
							// the current record is kept.
							Cache.StatusMessage(InterfaceManager.Validate()[0].Message, UserMessageEventEnum.Erroneous);
							clear = false;
						}
						else
						{
							// A successful save still returns true, so the caller goes on to load
							// the new record.
							hostedProcess.Save();
						}
						break;
					}
				}
			}
			return clear;
		}
		
		/// <summary>
		/// Method to populate the selected source.
		/// </summary>
		private void populate()
		{
			// Both branches set the same source type, so this always ends with NONE.
			if ( hostedProcess.ConfigurationSettingEntity == null )
				ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;
			else
			{
				ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;
			}
		}

		/// <summary>
		/// Method to save the details.
		/// </summary>
		private void saveDetails()
		{
			// The current cursor is saved so that every path below can restore it after the wait
			// cursor.
			Cursor cursor = Cursor;
			Cursor = Cursors.WaitCursor;
			//Validation
			ValidationErrors validationErrors = InterfaceManager.Validate();
			// Nothing is saved if any control fails validation; only the first error is shown.
			if (validationErrors.Count == 0)
			{
				try
				{
					hostedProcess.Save();
					// After saving, the data is read back, the buttons are reset and the controls
					// are bound again to the reloaded attributes.
					hostedProcess.Populate();
					dataChanged();
					bindControlsToAttributes();
					SYMETRO.Entities.Cache.StatusMessage("Settings saved successfully", SYMETRO.Entities.UserMessageEventEnum.Okay);
				}
				finally
				{
					// If Save or Populate throws, finally restores the cursor and the exception
					// carries on to the caller.
					Cursor = cursor;
				}
			}
			else
			{
				// The failed-validation path keeps the form unchanged so the user can correct it.
				SYMETRO.Entities.Cache.StatusMessage(validationErrors[0].Message, SYMETRO.Entities.UserMessageEventEnum.Erroneous);
				Cursor = cursor;
			}
			Cursor = cursor;
		}

		/// <summary>
		/// Method to repopulate the data on the form and change state of save buton
		/// </summary>
		private void undoChanges()
		{
		
			Cursor cursor = Cursor;
			Cursor = Cursors.WaitCursor;
			// Undo is applied to the settings entity first, then everything is reloaded and bound
			// again in the same order as after a save.
			hostedProcess.ConfigurationSettingEntity.UndoChanges();
			hostedProcess.Populate();
			dataChanged();
			bindControlsToAttributes();
			Cursor = cursor;
		}

		///<summary>
		/// Is it o.k to move away from this record or Close.
		/// Enforces lose data or save.
		///  </summary>
		///  <returns>True if ok to close, False otherwise</returns>
		public override Boolean QueryCloseContainer()
		{
			// A null process means Load never created it, as in design mode, so there is nothing
			// to ask about and closing goes ahead.
			Boolean okToClose = true;
			if (hostedProcess == null )
				return okToClose;
			// The prompt depends on the settings entity or the destinations reporting changes.
			if ( hostedProcess.Changed() )
			{
				string questionMessage = Cache.UserInterfaceLabel(SAVEMESSAGE);
				// The box has Yes, No and Cancel; only Cancel keeps the control open.
				DialogResult question = MessageBox.Show(this, questionMessage, Cache.ApplicationName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch ( question ) 
				{
					case DialogResult.Cancel:
					{
						okToClose = false;
						break;
					}
					case DialogResult.Yes:
					{
						okToClose = true;
						// Yes saves and then allows the close.
						hostedProcess.Save();
						break;
					}
					case DialogResult.No:
					{
						okToClose = true;
						break;
					}
				}
			}
			return okToClose;
		}

		/// <summary>
		/// Loads the Lists menu into the assigned combo boxes.
		/// </summary>
		private void fillLookups()
		{
			// BeginUpdate and EndUpdate stop the combo box redrawing while it is filled.
			comboBoxCollectAttendance.BeginUpdate();
			// The two choices come from the process, attendance summary first and attendance
			// module second.
			comboBoxCollectAttendance.Populate(new object[] {hostedProcess.Stud_Att_Summary, hostedProcess.Att_Module});
			comboBoxCollectAttendance.EndUpdate();
			// Selects the first choice, so a fresh form starts on the attendance summary option.
			comboBoxCollectAttendance.SelectedIndex = 0;
		}

		/// <summary>
		/// method to set the control tool tips
		/// </summary>
		protected void setControlDescriptions()
		{
			// The columns are cleared and added again, so Code gets index 0 and Description index
			// 1, which the populate delegate relies on.
			maintainedListViewDestinations.ClearColumns();
			maintainedListViewDestinations.AddColumn(columnHeaderCode);
			maintainedListViewDestinations.AddColumn(columnHeaderDescription);
			// Tooltip texts go through the interface label cache.
			maintainedListViewDestinations.toolBarButtonAdd.ToolTipText = Cache.UserInterfaceLabel("New Destination");
			maintainedListViewDestinations.toolBarButtonEdit.ToolTipText =  Cache.UserInterfaceLabel("Edit Destination");
			maintainedListViewDestinations.toolBarButtonDelete.ToolTipText = Cache.UserInterfaceLabel("Delete Destination");
		}

		//17/11/2004 CTFDOWNLOADWALES-109
		//modified the content of the tooltips
		//17/11/2004 CTFDOWNLOADWALES-110
		//in the switch case the values are matched to constants
		private void setToolTip(string region)
		{
			//17/11/2004 CTFDOWNLOADWALES-111
			//Content of the tooltips
			if(region == CTFConfiguration.N_IRELAND)
			{
				// Each call replaces the designer's placeholder "Includes the following:" for that
				// checkbox.
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxAttendance, "Includes the following:\n\r  Year Data\r\n      Year\r\n      ELB\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Attended\r\n      Sessions Unauthorised\r\n      Sessions Authorised");
				// Matches the "Exclude KS1" text that Load gives this checkbox for Northern
				// Ireland.
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxTaskTestsExport, "Additional assessment option to exclude\r\nKey Stage 1");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxTaskTestsImport, "Additional assessment option to exclude\r\nKey Stage 1");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxTaskOverwriteAssessment, "Additional assessment option to overwrite\r\nexisting assessment data");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStageAssessments, "Includes the following:\r\n  Key Stage Information\r\n   Stage Description\r\n   Stage Assessment\r\n   Aspect Code\r\n   Aspect Name\r\n   Result Grade\r\n   Result Date");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStageAssessmentsExport, "Includes the following:\r\n  Key Stage Information\r\n   Stage Description\r\n   Stage Assessment\r\n   Aspect Code\r\n   Aspect Name\r\n   Result Grade\r\n   Result Date");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxLookedAfter, "Includes the following:\r\n  In Care\r\n  Care Authority\r\n  Living Arrangement");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxExternalExamResult, "Includes the following:\r\n  QAN\r\n  Subject\r\n  Level\r\n  Board\r\n  DENInumber\r\n  SchoolName\r\n  ResultDate\r\n  ResultGrade");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxExternalExamResultExport, "Includes the following:\r\n  QAN\r\n  Subject\r\n  Level\r\n  Board\r\n  DENInumber\r\n  SchoolName\r\n  ResultDate\r\n  ResultGrade");
				
			}
			else if (region == CTFConfiguration.ENGLAND || region==CTFConfiguration.WALES)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxAttendance, "Includes the following:\n\r  Year Data\r\n      Year\r\n      LEA\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Attended\r\n      Sessions Unauthorised\r\n      Sessions Authorised");
				// Only the export KS1 box gets a tooltip for England and Wales; the import KS1 and
				// overwrite boxes stay hidden there.
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxTaskTestsExport, "Additional assessment option to include\r\n2005 and later Key Stage 1 Task Tests");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStageAssessments, "Includes the following:\r\n  Key Stage Information\r\n      Stage Description\r\n         Stage Assessment\r\n         Locale\r\n         Year\r\n         KS Subject\r\n         Method\r\n         Component\r\n         Result Status\r\n         Result Qualifier\r\n         Result\r\n         Result Date");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStageAssessmentsExport, "Includes the following:\r\n  Key Stage Information\r\n      Stage Description\r\n         Stage Assessment\r\n         Locale\r\n         Year\r\n         KS Subject\r\n         Method\r\n         Component\r\n         Result Status\r\n         Result Qualifier\r\n         Result\r\n         Result Date");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxLookedAfter, "Includes the following:\r\n  In Care\r\n  Care Authority");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxProgrammeOfStudy, "Includes the following:\r\n  Supplier\r\n  Result Date\r\n  Grade");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxProgrammeOfStudyExport, "Includes the following:\r\n  Supplier\r\n  Result Date\r\n  Grade");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxExternalExamResult, "Includes the following:\r\n  SuppID\r\n  Board\r\n  Level\r\n  Subject\r\n  ResultType\r\n  Gradeset\r\n  AspectName\r\n  LEA\r\n  Estab\r\n  Month\r\n  Year\r\n  Result");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxExternalExamResultExport, "Includes the following:\r\n  SuppID\r\n  Board\r\n  Level\r\n  Subject\r\n  ResultType\r\n  Gradeset\r\n  AspectName\r\n  LEA\r\n  Estab\r\n  Month\r\n  Year\r\n  Result");
			}
			// Contacts and address tooltips are set for every region, including an unrecognised
			// one.
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxContacts, "Includes the following:\r\n  Order\r\n  Title\r\n  Surname\r\n  Forename\r\n  Middle names\r\n  Gender\r\n  Relationship\r\n  Address\r\n  Phones\r\n  Email");
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStudentAddress, "Includes the following:\r\n  BS7666 Address Information\r\n      SAON\r\n      PAON\r\n      Street\r\n      Locality\r\n      Town\r\n      County\r\n      PostCode\r\n      Country\r\n");
			
			if(region == CTFConfiguration.N_IRELAND)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSchoolHistory, "Includes the following:\r\n  School Information\r\n      ELB Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School\r\n      School Phase\r\n      School Governance");
			}
			else if(region == CTFConfiguration.ENGLAND || region ==CTFConfiguration.WALES)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSchoolHistory, "Includes the following:\r\n  School Information\r\n      LEA Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School");
			}
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSenHistory, "Includes the following:\r\n  SEN History\r\n      SEN Basic Details - (Start Date and SEN Provision)\r\n      SEN Needs (SEN Type Rank, SEN Type)");
			if(region == CTFConfiguration.N_IRELAND)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxBasicDetails, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Former UPN\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n  Phones\r\n  Email");
			}
			else if(region == CTFConfiguration.ENGLAND || region ==CTFConfiguration.WALES)
			{
				// The Disabilities line is added only for England: the same text with region WALES
				// has no Disabilities line between Medical Flag and Enrolment Status.
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxBasicDetails, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Former UPN\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Ethnicity Source\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n" + (region == CTFConfiguration.ENGLAND ? "  Disabilities\r\n" : "") + "  Enrolment Status\r\n  Phones\r\n  Email");
			}
			// Set for every region, although the NAW boxes are shown only for Wales.
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxWelshDetails, "Includes the following:\r\n  Speak Welsh\r\n  National Identity");
			if(region == CTFConfiguration.N_IRELAND)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxAttendanceExport, "Includes the following:\n\r  Year Data\r\n      Year\r\n      ELB\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Attended\r\n      Sessions Unauthorised\r\n      Sessions Authorised");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxLookedAfterExport, "Includes the following:\r\n  In Care\r\n  Care Authority\r\n  Living Arrangement");
			}
			else if(region == CTFConfiguration.ENGLAND || region ==CTFConfiguration.WALES)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxAttendanceExport, "Includes the following:\n\r  Year Data\r\n      Year\r\n      LEA\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Attended\r\n      Sessions Unauthorised\r\n      Sessions Authorised");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxLookedAfterExport, "Includes the following:\r\n  In Care\r\n  Care Authority");
			}
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxContactsExport, "Includes the following:\r\n  Order\r\n  Title\r\n  Surname\r\n  Forename\r\n  Middle names\r\n  Gender\r\n  Relationship\r\n  Address\r\n  Phones\r\n  Email");
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxStudentAddressExport, "Includes the following:\r\n  BS7666 Address Information\r\n      SAON\r\n      PAON\r\n      Street\r\n      Locality\r\n      Town\r\n      County\r\n      PostCode\r\n      Country\r\n");
			if(region == CTFConfiguration.N_IRELAND)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSchoolHistoryExport, "Includes the following:\r\n  School Information\r\n      ELB Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School\r\n      School Phase\r\n      School Governance");
			}
			else if(region == CTFConfiguration.ENGLAND || region ==CTFConfiguration.WALES)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSchoolHistoryExport, "Includes the following:\r\n  School Information\r\n      LEA Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School");
			}
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxSenHistoryExport, "Includes the following:\r\n  SEN History\r\n      SEN Basic Details - (Start Date and SEN Provision)\r\n      SEN Needs (SEN Type Rank, SEN Type)");
			if(region == CTFConfiguration.N_IRELAND)
			{
				// The Northern Ireland basic details export list has no Former UPN line, unlike
				// the import tooltip above.
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxBasicDetailsExport, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n  Phones\r\n  Email");
				// Same text as the England and Wales branch; both branches set it.
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxWelshDetailsExport, "Includes the following:\r\n  Speak Welsh\r\n  National Identity");
			}
			else if(region == CTFConfiguration.ENGLAND || region ==CTFConfiguration.WALES)
			{
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxBasicDetailsExport, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Former UPN\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Ethnicity Source\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n" + (region == CTFConfiguration.ENGLAND ? "  Disabilities\r\n" : "") + "  Enrolment Status\r\n  Phones\r\n  Email");
				this.toolTipCTFConfiguration.SetToolTip(this.checkBoxWelshDetailsExport, "Includes the following:\r\n  Speak Welsh\r\n  National Identity");
			}
			// The NI Details tooltips are set for every region even though those boxes are hidden
			// in each layout.
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxNIDetails, "Includes the following:\r\n  UCI\r\n");
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxNIDetailsExport, "Includes the following:\r\n  UCI\r\n");
			// FSM History tooltips are identical for import and export and for all regions.
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxFSMHistoryExport, "Includes the following:\r\n  FSM Review Date\r\n  FSM Start Date\r\n  FSM End Date");
			this.toolTipCTFConfiguration.SetToolTip(this.checkBoxFSMHistoryImport, "Includes the following:\r\n  FSM Review Date\r\n  FSM Start Date\r\n  FSM End Date");
		}
		/// <summary>
		/// method to set up the help file and index
		/// </summary>
		private void setupHelp()
		{
			// Used by the base control's help handling; both constructors set the same file and
			// index.
			HelpFileName = "CTF.chm";
			HelpIndex = 9000;
		}

		#endregion

		#region MaintainedListView Delegates
		/// <summary>
		/// Returns null for anything that is not a destination or whose status is New; otherwise it
		/// returns one cell per list column.
		/// </summary>
		private object[] maintainedListViewDestinations_PopulateDelegate(object item)
		{
			object[] retVal = null;

			CTFDestination destination = item as CTFDestination;
			// new destinations are not displayed
			if ( ( destination != null ) && ( destination.Status != CTFDestinationStatus.New ) )
			{
				// The array is sized by the column count and filled by header index: with Code at
				// 0 and Description at 1, a two-column list gives {code, description}.
				retVal = new object[maintainedListViewDestinations.Columns.Count];
				retVal[columnHeaderCode.Index] = destination.CodeAttribute;
				retVal[columnHeaderDescription.Index] = destination.DescriptionAttribute;
			}
			return retVal;
		}

		/// <summary>
		/// method to set the states of the SET toolbar buttions
		/// NOT multi select enaqbled as a result of the big
		/// cost to enable it
		/// </summary>
		private void setButtonStates()
		{
			// Add is always available, while Edit and Delete depend only on whether rows exist,
			// not on the selection.
			maintainedListViewDestinations.toolBarButtonAdd.Enabled = true;

			// With one or more rows both buttons are enabled; the edit and delete methods still
			// require exactly one selected row.
			if(maintainedListViewDestinations.Items.Count >= 1)
			{
				maintainedListViewDestinations.toolBarButtonEdit.Enabled = true;
				maintainedListViewDestinations.toolBarButtonDelete.Enabled = true;
			}
			else
			{
				maintainedListViewDestinations.toolBarButtonEdit.Enabled = false;
				maintainedListViewDestinations.toolBarButtonDelete.Enabled = false;
			}
		}

        /// <summary>
		/// Used to simplify setting the lookup table.
		/// </summary>
		/// <param name="symetroControl">The control to bind too.</param>
		/// <param name="abstractAttribute">The lookup attribute that the control supports.</param>
		protected void setAttribute(ISIMSControl symetroControl, AbstractAttribute abstractAttribute)
		{
			// The control is bound first, then the control's Description is copied onto the
			// attribute, so the description flows from the control to the attribute.
			symetroControl.Attribute = abstractAttribute;
			abstractAttribute.Description = symetroControl.Description;
		}

		/// <summary>
		/// Methods to be called when the user clears result lists.
		/// </summary>
		private void clearListViews()
		{
			// Only the displayed rows are cleared; the process's destination collection is not
			// touched.
			this.maintainedListViewDestinations.Items.Clear();
		}
		#region Welsh
		/// <summary>
		/// inner event called when checkbox checked stateis changed, uses check box
		/// state to control dependant checkbox's enabled state
		/// </summary>
		/// <param name="sender">CheckBox that changed state</param>
		/// <param name="e">Event information</param>
		private void checkBoxStageAssessmentsExport_CheckedChanged(object sender, EventArgs e)
		{
			// Wired only to the export Assessment Data checkbox, so the cast always sees that
			// control.
			CheckBox checkBox				= (CheckBox) sender;
			// KS1 export can be ticked only while Assessment Data export is ticked.
			checkBoxTaskTestsExport.Enabled = checkBox.Checked;
			// Unticking Assessment Data also unticks KS1 and writes false straight to its
			// attribute, so the saved setting cannot be true while its parent is false.
			if( checkBox.Checked == false && checkBoxTaskTestsExport.Checked)
			{
				checkBoxTaskTestsExport.Checked = false;
				this.hostedProcess.ConfigurationSettingEntity.KeyStage1TestExportAttribute.Value = false;
			}
		}
		/// <summary>
		/// inner event called when checkbox checked stateis changed, uses check box
		/// state to control dependant checkbox's enabled state
		/// </summary>
		/// <param name="sender">CheckBox that changed state</param>
		/// <param name="e">Event information</param>
		private void checkBoxStageAssessments_CheckedChanged(object sender, EventArgs e)
		{
			// Wired only to the import Assessment Data checkbox; it controls two dependent boxes
			// instead of one.
			CheckBox checkBox				= (CheckBox) sender;
			// Both KS1 import and Overwrite Assessment Data are enabled only while Assessment Data
			// import is ticked.
			checkBoxTaskTestsImport.Enabled = checkBox.Checked;
			checkBoxTaskOverwriteAssessment.Enabled = checkBox.Checked;
			// Unticking the parent clears KS1 import both on screen and in its attribute.
			if( checkBox.Checked == false && checkBoxTaskTestsImport.Checked)
			{
				checkBoxTaskTestsImport.Checked = false;
				this.hostedProcess.ConfigurationSettingEntity.KeyStage1TestImportAttribute.Value = false;
			}
			// Checked on its own, so both dependents are cleared when both were ticked.
			if( checkBox.Checked == false && checkBoxTaskOverwriteAssessment.Checked)
			{
				checkBoxTaskOverwriteAssessment.Checked = false;
				this.hostedProcess.ConfigurationSettingEntity.OverwriteAssessmentAttribute.Value = false;
			}
		}
		#endregion
		#endregion
	}
}
