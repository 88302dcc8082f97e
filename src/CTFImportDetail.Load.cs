/*
 * Sets up the import screen when it loads and releases its designer components when it is
 * disposed. At run time the load handler creates and populates the hosted import process,
 * populates the export cache to learn the school's region, and then shows, hides, moves and
 * reorders the container checkboxes by region and phase code. It also disables the client panel
 * when no import folder is set, binds controls and sets tooltips, and closes the screen if a
 * duplicate school is reported. The steps after the run-time block also run in the designer: they
 * set the file paths, the admission type list, and the group box layout for classic or non-classic
 * mode. They finish by applying rules based on the selected type code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYMETRO.UserInterfaces;
using SYMETRO.Entities;
using SYMETRO.Processes;

namespace SYMETRO.UserInterfaces
{
    public partial class CTFImportDetail :  BasicDetailControl
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed resources, here the designer's component container, are released only on an
			// explicit Dispose call and not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base disposal runs in both cases so the base control can release its own
			// resources.
			base.Dispose( disposing );
		}

        #region Custom Code

        /// <summary>
        /// Everything inside the DesignMode check needs the populated process and the export cache,
        /// so it runs only at run time. The code after that block runs in the designer as well.
        /// </summary>
        private void CTFImportDetail_Load(object sender, System.EventArgs e)
        {
            if (!DesignMode)
            {
                // A fresh process is created and populated on each load. The lines below read its
                // SchoolDetailEntity and ImportInfoEntity, so Populate must run before them.
                hostedProcess = new SYMETRO.Processes.CTFImport();
                hostedProcess.Populate();

                try
                {
                    // The cache must be populated before GetSourceSchoolRegion is called. The
                    // region it returns drives the checkbox layout here and the group box layout
                    // and tooltips further down.
                    SYMETRO.Processes.CTFExportCache.Populate();
                    region = SYMETRO.Processes.CTFExportCache.GetSourceSchoolRegion();
                    
                    // For type code "GEN" at a school whose phase code is not "ss" (compared in
                    // lower case), one more semicolon-separated pattern is added to openFilter.
                    // The Contains check stops it being appended twice if the filter already
                    // mentions FSP.
                    if ((ctfelectedTypeCode == "GEN") && hostedProcess.SchoolDetailEntity.Phasecode.ToString().ToLower() != "ss" && (!openFilter.Contains("FSP")))
                    {
                        this.openFilter = this.openFilter + ";???????_FSP_???????_???.xml";
                    }
                    // In Northern Ireland the Welsh details box is unticked and hidden, the
                    // overwrite and KS1 exclusion boxes are shown, and programme of study is
                    // hidden.
                    if (region == N_IRELAND)
                    {
                        this.checkBoxWelshDetails.Checked = false;
                        this.checkBoxOverwriteAssessment.Visible = true;
                        this.checkBoxStageExcludeKS1.Visible = true;
                        this.checkBoxProgrammeOfStudy.Visible = false;

                        this.checkBoxStageAssessments.Location = new System.Drawing.Point(458, 64);
                        this.checkBoxNIContainer.Hide();
                        this.checkBoxWelshDetails.Hide();
                        this.checkBoxLookedAfter.Location = new System.Drawing.Point(243, 43);
                        this.checkBoxFSMHistory.Location = new System.Drawing.Point(243, 64);
                        // Phase codes "0" and "1" hide external exam results. Any other code moves
                        // that box to (670, 20) and places it straight after Contacts in the tab
                        // order.
                        if (hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "0" || hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "1")
                        {
                            this.checkBoxExternalExamResults.Visible = false;
                        }
                        else
                        {
                            this.checkBoxExternalExamResults.Location = new System.Drawing.Point(670, 20);
                            this.checkBoxExternalExamResults.TabIndex = this.checkBoxContacts.TabIndex + 1;
                        }
                        // Each tab index is chained off the one before. For example, if Contacts
                        // is 5 then external exams is 6, SEN history 7, looked after 8, school
                        // history 9, attendance 10 and FSM history 11. When the exam box is
                        // hidden, its existing index seeds the chain instead.
                        this.checkBoxSenHistory.TabIndex = this.checkBoxExternalExamResults.TabIndex + 1;
                        this.checkBoxLookedAfter.TabIndex = this.checkBoxSenHistory.TabIndex + 1;
                        this.checkBoxSchoolHistory.TabIndex = this.checkBoxLookedAfter.TabIndex + 1;
                        this.checkBoxAttendance.TabIndex = this.checkBoxSchoolHistory.TabIndex + 1;
                        this.checkBoxFSMHistory.TabIndex = this.checkBoxAttendance.TabIndex + 1;                      

                        // The overwrite and KS1 exclusion boxes stack 15 pixels apart under stage
                        // assessments, at Y 79 and 94 given its Y of 64. They continue the tab
                        // chain after FSM history.
                        this.checkBoxOverwriteAssessment.Location = new System.Drawing.Point(this.checkBoxStageAssessments.Location.X, this.checkBoxStageAssessments.Location.Y + 15);
                        this.checkBoxStageExcludeKS1.Location = new System.Drawing.Point(this.checkBoxOverwriteAssessment.Location.X, this.checkBoxOverwriteAssessment.Location.Y + 15);
                        this.checkBoxStageAssessments.TabIndex = this.checkBoxFSMHistory.TabIndex + 1;
                        this.checkBoxOverwriteAssessment.TabIndex = this.checkBoxStageAssessments.TabIndex + 1;
                        this.checkBoxStageExcludeKS1.TabIndex = this.checkBoxOverwriteAssessment.TabIndex + 1;
                    }
                    else if (region == WALES)
                    {
                        // The Northern Ireland container box is unticked before it is hidden, so a
                        // box the user cannot see never stays selected.
                        this.checkBoxNIContainer.Checked = false;
                        this.checkBoxNIContainer.Hide();
                        this.checkBoxAttendance.Location = new System.Drawing.Point(715, 42);
                        this.checkBoxLookedAfter.Location = new System.Drawing.Point(27, 64);
                        this.checkBoxWelshDetails.Location = new System.Drawing.Point(243, 64);                        
                        this.checkBoxProgrammeOfStudy.Location = new System.Drawing.Point(460, 60);
                        // In Wales, phase codes "PS", "NS" and "MP" hide external exam results.
                        // This branch moves controls but leaves the tab order unchanged.
                        if (hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "PS" || hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "NS" || hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "MP")
                        {
                            this.checkBoxExternalExamResults.Visible = false;                            
                        }
                        else
                        {
                            this.checkBoxExternalExamResults.Location = new System.Drawing.Point(715, 60);
                        }
                    }
                    else
                    {
                        // Every other region unticks and hides the Northern Ireland container box
                        // and hides Welsh details. Looked after follows Contacts in the tab order.
                        this.checkBoxNIContainer.Checked = false;
                        this.checkBoxNIContainer.Hide();
                        this.checkBoxWelshDetails.Hide();
                        this.checkBoxFSMHistory.Location = new System.Drawing.Point(459, 64);
                        this.checkBoxLookedAfter.TabIndex = this.checkBoxContacts.TabIndex + 1;
                        // With external exams hidden, the tab chain runs school history,
                        // attendance, programme of study, FSM history.
                        if (hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "PS" || hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "NS" || hostedProcess.SchoolDetailEntity.Phasecode.ToString() == "MP")
                        {
                            this.checkBoxExternalExamResults.Visible = false;
                            this.checkBoxAttendance.TabIndex = this.checkBoxSchoolHistory.TabIndex + 1;
                            this.checkBoxProgrammeOfStudy.TabIndex = this.checkBoxAttendance.TabIndex + 1;
                            this.checkBoxFSMHistory.TabIndex = this.checkBoxProgrammeOfStudy.TabIndex + 1;                            
                        }
                        else 
                        {
                            // Otherwise external exam results is placed between school history and
                            // attendance in both position and tab order.
                            this.checkBoxExternalExamResults.Location = new System.Drawing.Point(670, 42);
                            this.checkBoxExternalExamResults.TabIndex = this.checkBoxSchoolHistory.TabIndex+1;
                            this.checkBoxAttendance.TabIndex = this.checkBoxExternalExamResults.TabIndex + 1;
                            this.checkBoxProgrammeOfStudy.TabIndex = this.checkBoxAttendance.TabIndex + 1;
                            this.checkBoxFSMHistory.TabIndex = this.checkBoxProgrammeOfStudy.TabIndex + 1;                            
                        }
                        
                    }

                    // With no import folder configured, the user gets an error box and a warning
                    // status, and the client panel and print button are disabled. Loading carries
                    // on, so bindings and tooltips are still set up.
                    if (hostedProcess.ImportInfoEntity.ImportFolderAttribute.Value == EMPTYSTRING)
                    {
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Cache.StatusMessage(status, UserMessageEventEnum.Warning);
                        this.pnlClient.Enabled = false;
                        this.toolBarButtonPrint.Enabled = false;
                    }
                    // Controls are bound only after the checkboxes have been hidden or unticked
                    // above, and the tooltips receive the same region used for the layout.
                    bindControlsToAttributes();
                    this.LinkBar.Configure();

                    setToolTip(region);
                }
                catch (DatabaseExceptionDuplicateSchool exe)
                {
                    // Only a duplicate-school error from the cache or region lookup is caught. It
                    // is shown to the user and the screen is closed, and any other exception
                    // propagates out of the handler.
                    MessageBox.Show(ERR_MSG_IMPORT + exe.Message, ERR_MSG_CACHE_POP, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close(this);
                }

               
            }

            // From here on the code runs in both run-time and design mode.
            initializeXMLFilePaths();

            // The edit-on-roll group always starts hidden, whichever import mode is active.
            this.groupBoxEditOnRoll.Visible = false;

            populatePreAdmission();
            // The combo lists admission types by their Description. Selecting index 0 requires the
            // list to hold at least one entry.
            this.comboBoxAdmissionType.DataSource = this.hostedProcess.CTFAdmissionTypesEntity;
            this.comboBoxAdmissionType.DisplayMember = "Description";

            this.comboBoxAdmissionType.SelectedIndex = 0;
            this.buttonCTFFile.Focus();
            // The user input handler is registered with the interface manager on each load.
            InterfaceManager.SetUserInputHandler(new EventHandler(userInputEvent), true);

            // Non-classic mode hides the pupil counters and the exception log and relabels the
            // proceed button. It widens the groups to 1137 and moves the exception log and
            // edit-on-roll groups down to Y 1213 and 1460.
            if (!this.hostedProcess.ImportInfoEntity.ClassicCTF)
            {
                this.labelPupilinFile.Visible = false;
                this.labelPupilProcessed.Visible = false;
                this.labelNewPupil.Visible = false;
                this.textBoxPupilinFile.Visible = false;
                this.textBoxPupilProcessed.Visible = false;
                this.textBoxNewPupil.Visible = false;
                this.groupBoxExceptionLog.Visible = false;
               
                this.buttonProceedForMatch.Text = "&Proceed For Match & Import";
                this.buttonProceedForMatch.Size = new System.Drawing.Size(170, 24);

                this.groupBoxExceptionLog.Location = new System.Drawing.Point(8, 1213);
                this.groupBoxEditOnRoll.Location = new System.Drawing.Point(7, 1460);
                this.groupBoxEditOnRoll.Size = new System.Drawing.Size(1163, 312);
                this.groupBoxEditOnRoll.TabIndex = 4;
                this.groupBoxCTFImport.Size = new System.Drawing.Size(1137, 280);
                this.buttonProceedForMatch.Location = new System.Drawing.Point(644, 246);
                this.maintainedListViewException.Location = new System.Drawing.Point(11, 32);
                this.maintainedListViewException.Size = new System.Drawing.Size(813, 200);
                this.groupBoxExceptionLog.Size = new System.Drawing.Size(1137, 240);
                this.groupBoxEditOnRoll.Size = new System.Drawing.Size(1137, 312);
                this.groupBoxContainers.Size = new System.Drawing.Size(1137, 88);
                
                // Northern Ireland makes the containers group 27 pixels taller (88 becomes 115)
                // and shifts the groups below it down by the same 27 so they do not overlap.
                if (region == N_IRELAND)
                {
                    this.groupBoxContainers.Size = new System.Drawing.Size(this.groupBoxContainers.Width, this.groupBoxContainers.Height + 27);
                    this.groupBoxCTFImport.Location = new System.Drawing.Point(this.groupBoxCTFImport.Location.X, this.groupBoxCTFImport.Location.Y + 27);
                    this.groupBoxExceptionLog.Location = new System.Drawing.Point(this.groupBoxExceptionLog.Location.X, this.groupBoxExceptionLog.Location.Y + 27);
                    this.groupBoxEditOnRoll.Location = new System.Drawing.Point(this.groupBoxEditOnRoll.Location.X, this.groupBoxEditOnRoll.Location.Y + 27);
                    this.groupBoxMatch.Location = new System.Drawing.Point(this.groupBoxMatch.Location.X, this.groupBoxMatch.Location.Y + 27);
                }
            }
            else
            {
                // Classic mode restores the counters and the exception log and lays the groups out
                // 835 pixels wide.
                this.labelPupilinFile.Visible = true;
                this.labelPupilProcessed.Visible = true;
                this.labelNewPupil.Visible = true;
                this.textBoxPupilinFile.Visible = true;
                this.textBoxPupilProcessed.Visible = true;
                this.textBoxNewPupil.Visible = true;
                this.groupBoxExceptionLog.Visible = true;
                
                this.buttonProceedForMatch.Text= "&Import CTF";
                this.buttonProceedForMatch.Size = new System.Drawing.Size(96, 24);

                this.groupBoxExceptionLog.Location = new System.Drawing.Point(8, 392);
                this.groupBoxEditOnRoll.Location = new System.Drawing.Point(7, 641);
                this.groupBoxEditOnRoll.Size = new System.Drawing.Size(835, 312);
                this.groupBoxEditOnRoll.TabIndex = 3;
                this.groupBoxCTFImport.Size = new System.Drawing.Size(835, 290);
                this.textBoxDataDescriptor.Location =new System.Drawing.Point(580, 80);
                this.buttonProceedForMatch.Location = new System.Drawing.Point(482, 248);
                this.maintainedListViewException.Location = new System.Drawing.Point(11, 48);
                this.maintainedListViewException.Size = new System.Drawing.Size(813, 184);
                this.groupBoxExceptionLog.Size = new System.Drawing.Size(835, 240);
                this.groupBoxEditOnRoll.Size = new System.Drawing.Size(835, 312);
                this.groupBoxContainers.Size = new System.Drawing.Size(835, 88);

                if (region == WALES)
                {
                    // Wales widens the import, exception log and container groups by 55, to 890.
                    this.groupBoxCTFImport.Size = new System.Drawing.Size(835 + 55, 280);
                    this.groupBoxExceptionLog.Size = new System.Drawing.Size(835 + 55, 240);
                    this.groupBoxContainers.Size = new System.Drawing.Size(835 + 55, 88);
                }
                else if(region == N_IRELAND)
                {
                    // Northern Ireland applies the same 27-pixel growth and shift, but in classic
                    // mode only to the import and exception log groups.
                    this.groupBoxContainers.Size = new System.Drawing.Size(this.groupBoxContainers.Width, this.groupBoxContainers.Height + 27);
                    this.groupBoxCTFImport.Location = new System.Drawing.Point(this.groupBoxCTFImport.Location.X, this.groupBoxCTFImport.Location.Y + 27);
                    this.groupBoxExceptionLog.Location = new System.Drawing.Point(this.groupBoxExceptionLog.Location.X, this.groupBoxExceptionLog.Location.Y + 27);                    
                }
                else
                {
                    // Other regions use 910 for all four groups, replacing the 835 set above.
                    this.groupBoxCTFImport.Size = new System.Drawing.Size(910, 280);
                    this.groupBoxExceptionLog.Size = new System.Drawing.Size(910, 240);
                    this.groupBoxEditOnRoll.Size = new System.Drawing.Size(910, 312);
                    this.groupBoxContainers.Size = new System.Drawing.Size(910, 88);
                }
               

            }

            // For the listed pupil-level and exam type codes, the containers group is disabled and
            // its checkboxes are unticked. Only direct children of the group are visited.
            if (ctfelectedTypeCode == "PupRULN" ||  ctfelectedTypeCode == "PupKS1" || ctfelectedTypeCode == "PupKS2" || ctfelectedTypeCode == "PupKS3" || ctfelectedTypeCode == "PupPHO" || ctfelectedTypeCode == "PupWNT" || ctfelectedTypeCode == "EXR" || ctfelectedTypeCode == "PupFSP")
            {
                this.groupBoxContainers.Enabled = false;
                foreach (Control control in this.groupBoxContainers.Controls)
                {
                    if (control is CheckBox)
                    {
                        ((CheckBox)control).Checked = false;
                    }
                }
            }
            // Type code "PupExt" marks the import as on-roll on the process's import info.
            if(ctfelectedTypeCode == "PupExt")
            {
                hostedProcess.ImportInfoEntity.IsCTFOnRoll = true;
            }
            
        }    
        #endregion      
	}
}
