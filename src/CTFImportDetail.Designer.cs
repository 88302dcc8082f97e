namespace SYMETRO.UserInterfaces
{
    public partial class CTFImportDetail : BasicDetailControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTFImportDetail));
            cTFPupilMathchingUserControl = new CTFPupilMathchingUserControl();
            labelCTFfile = new Label();
            labelCTFinfo = new Label();
            labelEffectiveDate = new Label();
            labelPlaceNewPupil = new Label();
            textBoxFileLocation = new TextBox();
            textBoxEffectiveDate = new TextBox();
            comboBoxAdmissionType = new System.Windows.Forms.ComboBox();
            labelPupilinFile = new Label();
            labelPupilProcessed = new Label();
            labelNewPupil = new Label();
            textBoxPupilinFile = new TextBox();
            textBoxPupilProcessed = new TextBox();
            textBoxNewPupil = new TextBox();
            openFileDialogCTFFile = new System.Windows.Forms.OpenFileDialog();
            groupBoxExceptionLog = new GroupBox();
            maintainedListViewException = new MaintainedListView();
            groupBoxCTFImport = new GroupBox();
            textBoxDataDescriptor = new TextBox();
            buttonProceedForMatch = new Button();
            maintainedListViewPreAdmission = new MaintainedListView();
            buttonCTFFile = new Button();
            imageListStandard = new System.Windows.Forms.ImageList(components);
            groupBoxEditOnRoll = new GroupBox();
            gridControlEnrollmentStatus = new Grid2();
            panelEnrollmentStatus = new System.Windows.Forms.Panel();
            toolBarEnrollmentStatus = new System.Windows.Forms.ToolBar();
            toolBarButtonEnrollmentStatusSave = new System.Windows.Forms.ToolBarButton();
            saveFileDialogCTFException = new System.Windows.Forms.SaveFileDialog();
            groupBoxContainers = new GroupBox();
            checkBoxNIContainer = new CheckBox();
            checkBoxSchoolHistory = new CheckBox();
            checkBoxContacts = new CheckBox();
            checkBoxFSMHistory = new CheckBox();
            checkBoxWelshDetails = new CheckBox();
            checkBoxStageAssessments = new CheckBox();
            checkBoxOverwriteAssessment = new CheckBox();
            checkBoxStageExcludeKS1 = new CheckBox();
            checkBoxStudentAddress = new CheckBox();
            checkBoxSenHistory = new CheckBox();
            checkBoxLookedAfter = new CheckBox();
            checkBoxBasicDetails = new CheckBox();
            checkBoxAttendance = new CheckBox();
            toolTipCTFImport = new System.Windows.Forms.ToolTip(components);
            buttonRefresh = new Button();
            buttonImport = new Button();
            buttonPreviewReport = new Button();
            groupBoxMatch = new GroupBox();
            checkBoxProgrammeOfStudy = new CheckBox();
            checkBoxExternalExamResults = new CheckBox();
            pnlClient.SuspendLayout();
            groupBoxExceptionLog.SuspendLayout();
            groupBoxCTFImport.SuspendLayout();
            groupBoxEditOnRoll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlEnrollmentStatus).BeginInit();
            panelEnrollmentStatus.SuspendLayout();
            groupBoxContainers.SuspendLayout();
            groupBoxMatch.SuspendLayout();
            SuspendLayout();
            // 
            // toolBarRight
            // 
            toolBarRight.Location = new System.Drawing.Point(813, 24);
            toolBarRight.Size = new System.Drawing.Size(106, 24);
            toolBarButtonPinned.Visible = false;
            // 
            // toolBarLeft
            // 
            toolBarLeft.Location = new System.Drawing.Point(0, 24);
            toolBarLeft.Size = new System.Drawing.Size(904, 24);
            toolBarButtonNew.Visible = false;
            toolBarButtonOpen.Visible = false;
            toolBarButtonSave.Visible = false;
            toolBarButtonSeperator.Visible = false;
            toolBarButtonUndo.Visible = false;
            toolBarButtonPrint.Visible = false;
            // 
            // labelTitle
            // 
            labelTitle.Location = new System.Drawing.Point(0, 0);
            labelTitle.Size = new System.Drawing.Size(902, 24);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Import CTF";
            // 
            // LinkBar
            // 
            LinkBar.Size = new System.Drawing.Size(878, 26);
            LinkBar.TabIndex = 0;
            // 
            // pnlClient
            // 
            pnlClient.BackColor = System.Drawing.SystemColors.Window;
            pnlClient.Controls.Add(groupBoxMatch);
            pnlClient.Controls.Add(groupBoxContainers);
            pnlClient.Controls.Add(groupBoxEditOnRoll);
            pnlClient.Controls.Add(groupBoxCTFImport);
            pnlClient.Controls.Add(groupBoxExceptionLog);
            pnlClient.ForeColor = System.Drawing.Color.FromArgb(33, 93, 198);
            pnlClient.Location = new System.Drawing.Point(1, 79);
            pnlClient.Size = new System.Drawing.Size(902, 1106);
            pnlClient.TabIndex = 0;
            // 
            // toolBarButtonAddToFavourites
            // 
            toolBarButtonAddToFavourites.ImageIndex = 22;
            // 
            // toolBarButtonLinks
            // 
            toolBarButtonLinks.Visible = false;
            // 
            // toolBarButtonTools
            // 
            toolBarButtonTools.ImageIndex = 21;
            // 
            // toolBarButtonDelete
            // 
            toolBarButtonDelete.ImageIndex = 19;
            // 
            // linksPanel
            // 
            linksPanel.BackColor = System.Drawing.Color.FromArgb(1, 72, 178);
            linksPanel.Location = new System.Drawing.Point(902, 79);
            linksPanel.Size = new System.Drawing.Size(120, 1107);
            // 
            // linksButton
            // 
            linksButton.ContextMenu = ContextMenuLink;
            linksButton.Location = new System.Drawing.Point(616, 27);
            // 
            // cTFPupilMathchingUserControl
            // 
            cTFPupilMathchingUserControl.BackColor = System.Drawing.Color.Transparent;
            cTFPupilMathchingUserControl.Cursor = System.Windows.Forms.Cursors.Default;
            cTFPupilMathchingUserControl.DataSource = null;
            cTFPupilMathchingUserControl.Location = new System.Drawing.Point(0, 20);
            cTFPupilMathchingUserControl.Name = "cTFPupilMathchingUserControl";
            cTFPupilMathchingUserControl.ScalePrecision = 1;
            cTFPupilMathchingUserControl.Size = new System.Drawing.Size(1056, 765);
            cTFPupilMathchingUserControl.TabIndex = 0;
            cTFPupilMathchingUserControl.Click += new System.EventHandler(cTFPupilMathchingUserControl_Click);
            cTFPupilMathchingUserControl.AutoRefresh += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // labelCTFfile
            // 
            labelCTFfile.BackColor = System.Drawing.Color.Transparent;
            labelCTFfile.Location = new System.Drawing.Point(24, 27);
            labelCTFfile.Name = "labelCTFfile";
            labelCTFfile.NoAlign = false;
            labelCTFfile.NoEdit = false;
            labelCTFfile.NoUIModify = false;
            labelCTFfile.OriginalText = "CTF File";
            labelCTFfile.Size = new System.Drawing.Size(104, 16);
            labelCTFfile.TabIndex = 0;
            labelCTFfile.Text = "CTF File";
            // 
            // labelCTFinfo
            // 
            labelCTFinfo.BackColor = System.Drawing.Color.Transparent;
            labelCTFinfo.Location = new System.Drawing.Point(600, 18);
            labelCTFinfo.Name = "labelCTFinfo";
            labelCTFinfo.NoAlign = false;
            labelCTFinfo.NoEdit = false;
            labelCTFinfo.NoUIModify = false;
            labelCTFinfo.AutoSize = true;
            labelCTFinfo.TabIndex = 0;
            // 
            // labelEffectiveDate
            // 
            labelEffectiveDate.BackColor = System.Drawing.Color.Transparent;
            labelEffectiveDate.Location = new System.Drawing.Point(345, 53);
            labelEffectiveDate.Name = "labelEffectiveDate";
            labelEffectiveDate.NoAlign = false;
            labelEffectiveDate.NoEdit = false;
            labelEffectiveDate.NoUIModify = false;
            labelEffectiveDate.OriginalText = "Effective Date";
            labelEffectiveDate.Size = new System.Drawing.Size(120, 16);
            labelEffectiveDate.TabIndex = 3;
            labelEffectiveDate.Text = "Effective Date";
            // 
            // labelPlaceNewPupil
            // 
            labelPlaceNewPupil.BackColor = System.Drawing.Color.Transparent;
            labelPlaceNewPupil.Location = new System.Drawing.Point(24, 53);
            labelPlaceNewPupil.Name = "labelPlaceNewPupil";
            labelPlaceNewPupil.NoAlign = false;
            labelPlaceNewPupil.NoEdit = false;
            labelPlaceNewPupil.NoUIModify = false;
            labelPlaceNewPupil.OriginalText = "Place new pupils in";
            labelPlaceNewPupil.Size = new System.Drawing.Size(116, 16);
            labelPlaceNewPupil.TabIndex = 1;
            labelPlaceNewPupil.Text = "Place new pupils in";
            toolTipCTFImport.SetToolTip(labelPlaceNewPupil, "Options available are Pre-Admisson and On-Roll");
            // 
            // textBoxFileLocation
            // 
            textBoxFileLocation.Attribute = null;
            textBoxFileLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxFileLocation.CausesValidation = false;
            textBoxFileLocation.CurrentItem = -1;
            textBoxFileLocation.Description = "";
            textBoxFileLocation.Location = new System.Drawing.Point(144, 25);
            textBoxFileLocation.Name = "textBoxFileLocation";
            textBoxFileLocation.ReadOnlyPermanently = false;
            textBoxFileLocation.Size = new System.Drawing.Size(400, 20);
            textBoxFileLocation.TabIndex = 0;
            textBoxFileLocation.TabStop = false;
            toolTipCTFImport.SetToolTip(textBoxFileLocation, "User defined Import directory as per the Configuration screen");
            textBoxFileLocation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFileLocation_KeyUp);
            // 
            // textBoxEffectiveDate
            // 
            textBoxEffectiveDate.Attribute = null;
            textBoxEffectiveDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxEffectiveDate.CausesValidation = false;
            textBoxEffectiveDate.CurrentItem = -1;
            textBoxEffectiveDate.Description = "";
            textBoxEffectiveDate.Location = new System.Drawing.Point(427, 51);
            textBoxEffectiveDate.Name = "textBoxEffectiveDate";
            textBoxEffectiveDate.ReadOnlyPermanently = false;
            textBoxEffectiveDate.Size = new System.Drawing.Size(116, 20);
            textBoxEffectiveDate.TabIndex = 3;
            textBoxEffectiveDate.TabStop = false;
            toolTipCTFImport.SetToolTip(textBoxEffectiveDate, "Specify the date on which the group memberships start");
            // 
            // comboBoxAdmissionType
            // 
            comboBoxAdmissionType.Items.AddRange(new object[] { "Pre-Admission", "On-Roll" });
            comboBoxAdmissionType.Location = new System.Drawing.Point(144, 51);
            comboBoxAdmissionType.Name = "comboBoxAdmissionType";
            comboBoxAdmissionType.Size = new System.Drawing.Size(193, 21);
            comboBoxAdmissionType.TabIndex = 2;
            comboBoxAdmissionType.Text = "Pre-Admission";
            toolTipCTFImport.SetToolTip(comboBoxAdmissionType, "Options available are Pre-Admisson and On-Roll");
            comboBoxAdmissionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdmissionType_SelectedIndexChanged);
            // 
            // labelPupilinFile
            // 
            labelPupilinFile.BackColor = System.Drawing.Color.Transparent;
            labelPupilinFile.Location = new System.Drawing.Point(11, 24);
            labelPupilinFile.Name = "labelPupilinFile";
            labelPupilinFile.NoAlign = false;
            labelPupilinFile.NoEdit = false;
            labelPupilinFile.NoUIModify = false;
            labelPupilinFile.OriginalText = "Number of pupils in file:";
            labelPupilinFile.Size = new System.Drawing.Size(136, 16);
            labelPupilinFile.TabIndex = 13;
            labelPupilinFile.Text = "Number of pupils in file:";
            // 
            // labelPupilProcessed
            // 
            labelPupilProcessed.BackColor = System.Drawing.Color.Transparent;
            labelPupilProcessed.Location = new System.Drawing.Point(191, 24);
            labelPupilProcessed.Name = "labelPupilProcessed";
            labelPupilProcessed.NoAlign = false;
            labelPupilProcessed.NoEdit = false;
            labelPupilProcessed.NoUIModify = false;
            labelPupilProcessed.OriginalText = "Number of pupils processed:";
            labelPupilProcessed.Size = new System.Drawing.Size(162, 16);
            labelPupilProcessed.TabIndex = 14;
            labelPupilProcessed.Text = "Number of pupils processed:";
            // 
            // labelNewPupil
            // 
            labelNewPupil.BackColor = System.Drawing.Color.Transparent;
            labelNewPupil.Location = new System.Drawing.Point(408, 24);
            labelNewPupil.Name = "labelNewPupil";
            labelNewPupil.NoAlign = false;
            labelNewPupil.NoEdit = false;
            labelNewPupil.NoUIModify = false;
            labelNewPupil.OriginalText = "Number of new pupils:";
            labelNewPupil.Size = new System.Drawing.Size(133, 16);
            labelNewPupil.TabIndex = 15;
            labelNewPupil.Text = "Number of new pupils:";
            // 
            // textBoxPupilinFile
            // 
            textBoxPupilinFile.Attribute = null;
            textBoxPupilinFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxPupilinFile.CausesValidation = false;
            textBoxPupilinFile.CurrentItem = -1;
            textBoxPupilinFile.Description = "";
            textBoxPupilinFile.Location = new System.Drawing.Point(143, 24);
            textBoxPupilinFile.Name = "textBoxPupilinFile";
            textBoxPupilinFile.ReadOnly = true;
            textBoxPupilinFile.ReadOnlyPermanently = true;
            textBoxPupilinFile.Size = new System.Drawing.Size(40, 20);
            textBoxPupilinFile.TabIndex = 17;
            textBoxPupilinFile.TabStop = false;
            toolTipCTFImport.SetToolTip(textBoxPupilinFile, "The count of the number of students in current import file");
            // 
            // textBoxPupilProcessed
            // 
            textBoxPupilProcessed.Attribute = null;
            textBoxPupilProcessed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxPupilProcessed.CausesValidation = false;
            textBoxPupilProcessed.CurrentItem = -1;
            textBoxPupilProcessed.Description = "";
            textBoxPupilProcessed.Location = new System.Drawing.Point(352, 24);
            textBoxPupilProcessed.Name = "textBoxPupilProcessed";
            textBoxPupilProcessed.ReadOnly = true;
            textBoxPupilProcessed.ReadOnlyPermanently = true;
            textBoxPupilProcessed.Size = new System.Drawing.Size(40, 20);
            textBoxPupilProcessed.TabIndex = 18;
            textBoxPupilProcessed.TabStop = false;
            toolTipCTFImport.SetToolTip(textBoxPupilProcessed, "Count of the valid number of students at the start of the import process");
            // 
            // textBoxNewPupil
            // 
            textBoxNewPupil.Attribute = null;
            textBoxNewPupil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxNewPupil.CausesValidation = false;
            textBoxNewPupil.CurrentItem = -1;
            textBoxNewPupil.Description = "";
            textBoxNewPupil.Location = new System.Drawing.Point(553, 24);
            textBoxNewPupil.Name = "textBoxNewPupil";
            textBoxNewPupil.ReadOnly = true;
            textBoxNewPupil.ReadOnlyPermanently = true;
            textBoxNewPupil.Size = new System.Drawing.Size(40, 20);
            textBoxNewPupil.TabIndex = 19;
            textBoxNewPupil.TabStop = false;
            toolTipCTFImport.SetToolTip(textBoxNewPupil, "Count of the students  whose details have been imported for the first time");
            // 
            // groupBoxExceptionLog
            // 
            groupBoxExceptionLog.AllowShadingWhenParentIsGroupBox = false;
            groupBoxExceptionLog.BackColor = System.Drawing.SystemColors.Window;
            groupBoxExceptionLog.BorderColor = System.Drawing.Color.Empty;
            groupBoxExceptionLog.BorderWidth = 1;
            groupBoxExceptionLog.Controls.Add(maintainedListViewException);
            groupBoxExceptionLog.Controls.Add(textBoxPupilProcessed);
            groupBoxExceptionLog.Controls.Add(textBoxPupilinFile);
            groupBoxExceptionLog.Controls.Add(labelPupilProcessed);
            groupBoxExceptionLog.Controls.Add(textBoxNewPupil);
            groupBoxExceptionLog.Controls.Add(labelNewPupil);
            groupBoxExceptionLog.Controls.Add(labelPupilinFile);
            groupBoxExceptionLog.DrawBorder = false;
            groupBoxExceptionLog.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.DefaultWithTitle;
            groupBoxExceptionLog.LargeImage = false;
            groupBoxExceptionLog.Location = new System.Drawing.Point(8, 1213);
            groupBoxExceptionLog.Name = "groupBoxExceptionLog";
            groupBoxExceptionLog.NoEdit = false;
            groupBoxExceptionLog.NoUIModify = false;
            groupBoxExceptionLog.OriginalText = "Exception Log";
            groupBoxExceptionLog.PanelColour = System.Drawing.Color.Empty;
            groupBoxExceptionLog.Size = new System.Drawing.Size(1137, 240);
            groupBoxExceptionLog.TabIndex = 2;
            groupBoxExceptionLog.TabStop = false;
            groupBoxExceptionLog.Text = "Exception Log";
            groupBoxExceptionLog.TitleImage = ButtonImage.None;
            // 
            // maintainedListViewException
            // 
            maintainedListViewException.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            maintainedListViewException.Attribute = null;
            maintainedListViewException.AutoResetToolBarWidth = true;
            maintainedListViewException.BackColor = System.Drawing.Color.Transparent;
            maintainedListViewException.CausesValidation = false;
            maintainedListViewException.Description = "";
            maintainedListViewException.InfomationDomain = SYMETRO.Entities.InformationDomainEnum.DataEntry;
            maintainedListViewException.Location = new System.Drawing.Point(11, 32);
            maintainedListViewException.Name = "maintainedListViewException";
            maintainedListViewException.Size = new System.Drawing.Size(813, 200);
            maintainedListViewException.TabIndex = 0;
            toolTipCTFImport.SetToolTip(maintainedListViewException, "Details of the students not imported and the import comment");
            // 
            // groupBoxCTFImport
            // 
            groupBoxCTFImport.AllowShadingWhenParentIsGroupBox = false;
            groupBoxCTFImport.BackColor = System.Drawing.SystemColors.Window;
            groupBoxCTFImport.BorderColor = System.Drawing.Color.Empty;
            groupBoxCTFImport.BorderWidth = 1;
            groupBoxCTFImport.Controls.Add(textBoxDataDescriptor);
            groupBoxCTFImport.Controls.Add(buttonProceedForMatch);
            groupBoxCTFImport.Controls.Add(maintainedListViewPreAdmission);
            groupBoxCTFImport.Controls.Add(buttonCTFFile);
            groupBoxCTFImport.Controls.Add(textBoxFileLocation);
            groupBoxCTFImport.Controls.Add(textBoxEffectiveDate);
            groupBoxCTFImport.Controls.Add(comboBoxAdmissionType);
            groupBoxCTFImport.Controls.Add(labelCTFfile);
            groupBoxCTFImport.Controls.Add(labelCTFinfo);
            groupBoxCTFImport.Controls.Add(labelEffectiveDate);
            groupBoxCTFImport.Controls.Add(labelPlaceNewPupil);
            groupBoxCTFImport.DrawBorder = false;
            groupBoxCTFImport.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.DefaultWithTitle;
            groupBoxCTFImport.LargeImage = false;
            groupBoxCTFImport.Location = new System.Drawing.Point(8, 104);
            groupBoxCTFImport.Name = "groupBoxCTFImport";
            groupBoxCTFImport.NoEdit = false;
            groupBoxCTFImport.NoUIModify = false;
            groupBoxCTFImport.OriginalText = "Import Selection";
            groupBoxCTFImport.PanelColour = System.Drawing.Color.Empty;
            groupBoxCTFImport.Size = new System.Drawing.Size(1137, 280);
            groupBoxCTFImport.TabIndex = 1;
            groupBoxCTFImport.TabStop = false;
            groupBoxCTFImport.Text = "Import Selection";
            groupBoxCTFImport.TitleImage = ButtonImage.None;
            // 
            // textBoxDataDescriptor
            // 
            textBoxDataDescriptor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            textBoxDataDescriptor.Attribute = null;
            textBoxDataDescriptor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxDataDescriptor.CausesValidation = false;
            textBoxDataDescriptor.CurrentItem = -1;
            textBoxDataDescriptor.Description = "";
            textBoxDataDescriptor.Location = new System.Drawing.Point(580, 80);
            textBoxDataDescriptor.Multiline = true;
            textBoxDataDescriptor.Name = "textBoxDataDescriptor";
            textBoxDataDescriptor.ReadOnlyPermanently = false;
            textBoxDataDescriptor.Size = new System.Drawing.Size(235, 150);
            textBoxDataDescriptor.TabIndex = 6;
            textBoxDataDescriptor.Visible = false;
            // 
            // buttonProceedForMatch
            // 
            buttonProceedForMatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            buttonProceedForMatch.BackColor = System.Drawing.Color.Transparent;
            buttonProceedForMatch.Enabled = false;
            buttonProceedForMatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonProceedForMatch.Image = ((System.Drawing.Image)(resources.GetObject("buttonProceedForMatch.Image")));
            buttonProceedForMatch.Location = new System.Drawing.Point(644, 246);
            buttonProceedForMatch.Name = "buttonProceedForMatch";
            buttonProceedForMatch.NoEdit = false;
            buttonProceedForMatch.NoUIModify = false;
            buttonProceedForMatch.OriginalText = "&Proceed For Match & Import";
            buttonProceedForMatch.Size = new System.Drawing.Size(170, 24);
            buttonProceedForMatch.TabIndex = 7;
            buttonProceedForMatch.Text = "&Proceed For Match & Import";
            buttonProceedForMatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTipCTFImport.SetToolTip(buttonProceedForMatch, "Match and Imports the file");
            buttonProceedForMatch.UseVisualStyleBackColor = false;
            buttonProceedForMatch.Click += new System.EventHandler(this.buttonProceedForMatch_Click);
            // 
            // maintainedListViewPreAdmission
            // 
            maintainedListViewPreAdmission.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            maintainedListViewPreAdmission.Attribute = null;
            maintainedListViewPreAdmission.AutoResetToolBarWidth = true;
            maintainedListViewPreAdmission.BackColor = System.Drawing.Color.Transparent;
            maintainedListViewPreAdmission.CausesValidation = false;
            maintainedListViewPreAdmission.Description = "";
            maintainedListViewPreAdmission.InfomationDomain = SYMETRO.Entities.InformationDomainEnum.DataEntry;
            maintainedListViewPreAdmission.Location = new System.Drawing.Point(42, 80);
            maintainedListViewPreAdmission.Name = "maintainedListViewPreAdmission";
            maintainedListViewPreAdmission.Size = new System.Drawing.Size(616, 160);
            maintainedListViewPreAdmission.TabIndex = 4;
            toolTipCTFImport.SetToolTip(maintainedListViewPreAdmission, "Pre-Admission groups' details");
            // 
            // buttonCTFFile
            // 
            buttonCTFFile.BackColor = System.Drawing.Color.Transparent;
            buttonCTFFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonCTFFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonCTFFile.Image")));
            buttonCTFFile.Location = new System.Drawing.Point(549, 25);
            buttonCTFFile.Name = "buttonCTFFile";
            buttonCTFFile.NoEdit = false;
            buttonCTFFile.NoUIModify = false;
            buttonCTFFile.OriginalText = "";
            buttonCTFFile.Size = new System.Drawing.Size(24, 20);
            buttonCTFFile.TabIndex = 1;
            buttonCTFFile.UseVisualStyleBackColor = false;
            buttonCTFFile.Click += new System.EventHandler(this.buttonCTFFile_Click);
            // 
            // imageListStandard
            // 
            imageListStandard = CheckBoxListViewImages.CreateImageList();
            // 
            // groupBoxEditOnRoll
            // 
            groupBoxEditOnRoll.AllowShadingWhenParentIsGroupBox = false;
            groupBoxEditOnRoll.BackColor = System.Drawing.SystemColors.Window;
            groupBoxEditOnRoll.BorderColor = System.Drawing.Color.Empty;
            groupBoxEditOnRoll.BorderWidth = 1;
            groupBoxEditOnRoll.Controls.Add(gridControlEnrollmentStatus);
            groupBoxEditOnRoll.Controls.Add(panelEnrollmentStatus);
            groupBoxEditOnRoll.DrawBorder = false;
            groupBoxEditOnRoll.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.DefaultWithTitle;
            groupBoxEditOnRoll.LargeImage = false;
            groupBoxEditOnRoll.Location = new System.Drawing.Point(7, 1460);
            groupBoxEditOnRoll.Name = "groupBoxEditOnRoll";
            groupBoxEditOnRoll.NoEdit = false;
            groupBoxEditOnRoll.NoUIModify = false;
            groupBoxEditOnRoll.OriginalText = "Edit Current Imported Students";
            groupBoxEditOnRoll.PanelColour = System.Drawing.Color.Empty;
            groupBoxEditOnRoll.Size = new System.Drawing.Size(1163, 312);
            groupBoxEditOnRoll.TabIndex = 4;
            groupBoxEditOnRoll.TabStop = false;
            groupBoxEditOnRoll.Text = "Edit Current Imported Students";
            groupBoxEditOnRoll.TitleImage = ButtonImage.None;
            groupBoxEditOnRoll.Visible = false;
            // 
            // gridControlEnrollmentStatus
            // 
            gridControlEnrollmentStatus.Attribute = null;
            gridControlEnrollmentStatus.BackColor = System.Drawing.SystemColors.Window;
            gridControlEnrollmentStatus.CausesValidation = false;
            gridControlEnrollmentStatus.Description = "";
            gridControlEnrollmentStatus.HideInactiveValues = false;
            gridControlEnrollmentStatus.Location = new System.Drawing.Point(12, 31);
            gridControlEnrollmentStatus.MultiRowSelect = true;
            gridControlEnrollmentStatus.Name = "gridControlEnrollmentStatus";
            gridControlEnrollmentStatus.Size = new System.Drawing.Size(730, 264);
            gridControlEnrollmentStatus.TabIndex = 1;
            // 
            // panelEnrollmentStatus
            // 
            panelEnrollmentStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            panelEnrollmentStatus.BackColor = System.Drawing.Color.Transparent;
            panelEnrollmentStatus.Controls.Add(toolBarEnrollmentStatus);
            panelEnrollmentStatus.Location = new System.Drawing.Point(756, 31);
            panelEnrollmentStatus.Name = "panelEnrollmentStatus";
            panelEnrollmentStatus.Size = new System.Drawing.Size(74, 96);
            panelEnrollmentStatus.TabIndex = 2;
            // 
            // toolBarEnrollmentStatus
            // 
            toolBarEnrollmentStatus.AllowDrop = true;
            toolBarEnrollmentStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            toolBarEnrollmentStatus.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            toolBarEnrollmentStatus.AutoSize = false;
            toolBarEnrollmentStatus.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { toolBarButtonEnrollmentStatusSave });
            toolBarEnrollmentStatus.Divider = false;
            toolBarEnrollmentStatus.Dock = System.Windows.Forms.DockStyle.None;
            toolBarEnrollmentStatus.DropDownArrows = true;
            toolBarEnrollmentStatus.Location = new System.Drawing.Point(0, 14);
            toolBarEnrollmentStatus.Name = "toolBarEnrollmentStatus";
            toolBarEnrollmentStatus.ShowToolTips = true;
            toolBarEnrollmentStatus.Size = new System.Drawing.Size(60, 73);
            toolBarEnrollmentStatus.TabIndex = 4;
            toolBarEnrollmentStatus.TabStop = true;
            toolBarEnrollmentStatus.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            // 
            // toolBarButtonEnrollmentStatusSave
            // 
            toolBarButtonEnrollmentStatusSave.ImageIndex = 1;
            toolBarButtonEnrollmentStatusSave.Name = "toolBarButtonEnrollmentStatusSave";
            toolBarButtonEnrollmentStatusSave.Text = "Save";
            toolBarButtonEnrollmentStatusSave.ToolTipText = "Save";
            // 
            // groupBoxContainers
            // 
            groupBoxContainers.AllowShadingWhenParentIsGroupBox = false;
            groupBoxContainers.BackColor = System.Drawing.SystemColors.Window;
            groupBoxContainers.BorderColor = System.Drawing.Color.Empty;
            groupBoxContainers.BorderWidth = 1;
            groupBoxContainers.Controls.Add(checkBoxNIContainer);
            groupBoxContainers.Controls.Add(checkBoxSchoolHistory);
            groupBoxContainers.Controls.Add(checkBoxContacts);
            groupBoxContainers.Controls.Add(checkBoxFSMHistory);
            groupBoxContainers.Controls.Add(checkBoxWelshDetails);
            groupBoxContainers.Controls.Add(checkBoxStageAssessments);
            groupBoxContainers.Controls.Add(checkBoxOverwriteAssessment);
            groupBoxContainers.Controls.Add(checkBoxStageExcludeKS1);
            groupBoxContainers.Controls.Add(checkBoxStudentAddress);
            groupBoxContainers.Controls.Add(checkBoxSenHistory);
            groupBoxContainers.Controls.Add(checkBoxLookedAfter);
            groupBoxContainers.Controls.Add(checkBoxBasicDetails);
            groupBoxContainers.Controls.Add(checkBoxAttendance);
            groupBoxContainers.Controls.Add(checkBoxProgrammeOfStudy);
            groupBoxContainers.Controls.Add(checkBoxExternalExamResults);
            groupBoxContainers.DrawBorder = false;
            groupBoxContainers.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.DefaultWithTitle;
            groupBoxContainers.LargeImage = false;
            groupBoxContainers.Location = new System.Drawing.Point(8, 8);
            groupBoxContainers.Name = "groupBoxContainers";
            groupBoxContainers.NoEdit = false;
            groupBoxContainers.NoUIModify = false;
            groupBoxContainers.OriginalText = "Data to be Imported";
            groupBoxContainers.PanelColour = System.Drawing.Color.Empty;
            groupBoxContainers.Size = new System.Drawing.Size(1137, 100);
            groupBoxContainers.TabIndex = 0;
            groupBoxContainers.TabStop = false;
            groupBoxContainers.Text = "Data to be Imported";
            groupBoxContainers.TitleImage = ButtonImage.None;
            // 
            // checkBoxNIContainer
            // 
            checkBoxNIContainer.Attribute = null;
            checkBoxNIContainer.BackColor = System.Drawing.Color.Transparent;
            checkBoxNIContainer.CausesValidation = false;
            checkBoxNIContainer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxNIContainer.Description = "";
            checkBoxNIContainer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxNIContainer.Location = new System.Drawing.Point(243, 43);
            checkBoxNIContainer.Name = "checkBoxNIContainer";
            checkBoxNIContainer.ReadOnly = false;
            checkBoxNIContainer.Size = new System.Drawing.Size(160, 16);
            checkBoxNIContainer.TabIndex = 4;
            checkBoxNIContainer.TabStop = false;
            checkBoxNIContainer.Text = "NI Details";
            toolTipCTFImport.SetToolTip(checkBoxNIContainer, "Includes the following:");
            checkBoxNIContainer.UseVisualStyleBackColor = false;
            // 
            // checkBoxSchoolHistory
            // 
            checkBoxSchoolHistory.Attribute = null;
            checkBoxSchoolHistory.BackColor = System.Drawing.Color.Transparent;
            checkBoxSchoolHistory.CausesValidation = false;
            checkBoxSchoolHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxSchoolHistory.Description = "";
            checkBoxSchoolHistory.Enabled = false;
            checkBoxSchoolHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxSchoolHistory.Location = new System.Drawing.Point(459, 42);
            checkBoxSchoolHistory.Name = "checkBoxSchoolHistory";
            checkBoxSchoolHistory.ReadOnly = false;
            checkBoxSchoolHistory.Size = new System.Drawing.Size(160, 16);
            checkBoxSchoolHistory.TabIndex = 6;
            checkBoxSchoolHistory.TabStop = false;
            checkBoxSchoolHistory.Text = "School History";
            toolTipCTFImport.SetToolTip(checkBoxSchoolHistory, "Includes the following:");
            checkBoxSchoolHistory.UseVisualStyleBackColor = false;
            // 
            // checkBoxContacts
            // 
            checkBoxContacts.Attribute = null;
            checkBoxContacts.BackColor = System.Drawing.Color.Transparent;
            checkBoxContacts.CausesValidation = false;
            checkBoxContacts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxContacts.Description = "";
            checkBoxContacts.Enabled = false;
            checkBoxContacts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxContacts.Location = new System.Drawing.Point(459, 20);
            checkBoxContacts.Name = "checkBoxContacts";
            checkBoxContacts.ReadOnly = false;
            checkBoxContacts.Size = new System.Drawing.Size(160, 16);
            checkBoxContacts.TabIndex = 2;
            checkBoxContacts.TabStop = false;
            checkBoxContacts.Text = "Student Contacts";
            toolTipCTFImport.SetToolTip(checkBoxContacts, "Includes the following:");
            checkBoxContacts.UseVisualStyleBackColor = false;
            // 
            // checkBoxFSMHistory
            // 
            checkBoxFSMHistory.Attribute = null;
            checkBoxFSMHistory.BackColor = System.Drawing.Color.Transparent;
            checkBoxFSMHistory.CausesValidation = false;
            checkBoxFSMHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxFSMHistory.Description = "";
            checkBoxFSMHistory.Enabled = false;
            checkBoxFSMHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxFSMHistory.Location = new System.Drawing.Point(715, 20);
            checkBoxFSMHistory.Name = "checkBoxFSMHistory";
            checkBoxFSMHistory.ReadOnly = false;
            checkBoxFSMHistory.Size = new System.Drawing.Size(160, 16);
            checkBoxFSMHistory.TabIndex = 3;
            checkBoxFSMHistory.Text = "FSM History";
            toolTipCTFImport.SetToolTip(checkBoxFSMHistory, "Includes the following:");
            checkBoxFSMHistory.UseVisualStyleBackColor = false;
            // 
            // checkBoxWelshDetails
            // 
            checkBoxWelshDetails.Attribute = null;
            checkBoxWelshDetails.BackColor = System.Drawing.Color.Transparent;
            checkBoxWelshDetails.CausesValidation = false;
            checkBoxWelshDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxWelshDetails.Description = "";
            checkBoxWelshDetails.Enabled = false;
            checkBoxWelshDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxWelshDetails.Location = new System.Drawing.Point(459, 64);
            checkBoxWelshDetails.Name = "checkBoxWelshDetails";
            checkBoxWelshDetails.ReadOnly = false;
            checkBoxWelshDetails.Size = new System.Drawing.Size(160, 16);
            checkBoxWelshDetails.TabIndex = 9;
            checkBoxWelshDetails.TabStop = false;
            checkBoxWelshDetails.Text = "NAW Details";
            toolTipCTFImport.SetToolTip(checkBoxWelshDetails, "Includes the following:");
            checkBoxWelshDetails.UseVisualStyleBackColor = false;
            // 
            // checkBoxStageAssessments
            // 
            checkBoxStageAssessments.Attribute = null;
            checkBoxStageAssessments.BackColor = System.Drawing.Color.Transparent;
            checkBoxStageAssessments.CausesValidation = false;
            checkBoxStageAssessments.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxStageAssessments.Description = "";
            checkBoxStageAssessments.Enabled = false;
            checkBoxStageAssessments.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxStageAssessments.Location = new System.Drawing.Point(243, 42);
            checkBoxStageAssessments.Name = "checkBoxStageAssessments";
            checkBoxStageAssessments.ReadOnly = false;
            checkBoxStageAssessments.Size = new System.Drawing.Size(160, 16);
            checkBoxStageAssessments.TabIndex = 5;
            checkBoxStageAssessments.TabStop = false;
            checkBoxStageAssessments.Text = "Assessment Data";
            toolTipCTFImport.SetToolTip(checkBoxStageAssessments, "Includes the following:");
            checkBoxStageAssessments.UseVisualStyleBackColor = false;
            checkBoxStageAssessments.CheckedChanged += new System.EventHandler(this.checkBoxStageAssessments_CheckedChanged);
            // 
            // checkBoxOverwriteAssessment
            // 
            checkBoxOverwriteAssessment.Attribute = null;
            checkBoxOverwriteAssessment.BackColor = System.Drawing.Color.Transparent;
            checkBoxOverwriteAssessment.CausesValidation = false;
            checkBoxOverwriteAssessment.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxOverwriteAssessment.Description = "";
            checkBoxOverwriteAssessment.Enabled = false;
            checkBoxOverwriteAssessment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxOverwriteAssessment.Location = new System.Drawing.Point(243, 42);
            checkBoxOverwriteAssessment.Name = "checkBoxOverwriteAssessment";
            checkBoxOverwriteAssessment.ReadOnly = false;
            checkBoxOverwriteAssessment.Size = new System.Drawing.Size(160, 16);
            checkBoxOverwriteAssessment.TabIndex = 5;
            checkBoxOverwriteAssessment.TabStop = false;
            checkBoxOverwriteAssessment.Text = "Overwrite Assessment Data";
            toolTipCTFImport.SetToolTip(checkBoxOverwriteAssessment, "Includes the following:");
            checkBoxOverwriteAssessment.UseVisualStyleBackColor = false;
            checkBoxOverwriteAssessment.Visible = false;
            // 
            // checkBoxStageExcludeKS1
            // 
            checkBoxStageExcludeKS1.Attribute = null;
            checkBoxStageExcludeKS1.BackColor = System.Drawing.Color.Transparent;
            checkBoxStageExcludeKS1.CausesValidation = false;
            checkBoxStageExcludeKS1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxStageExcludeKS1.Description = "";
            checkBoxStageExcludeKS1.Enabled = false;
            checkBoxStageExcludeKS1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxStageExcludeKS1.Location = new System.Drawing.Point(243, 42);
            checkBoxStageExcludeKS1.Name = "checkBoxStageExcludeKS1";
            checkBoxStageExcludeKS1.ReadOnly = false;
            checkBoxStageExcludeKS1.Size = new System.Drawing.Size(160, 16);
            checkBoxStageExcludeKS1.TabIndex = 5;
            checkBoxStageExcludeKS1.TabStop = false;
            checkBoxStageExcludeKS1.Text = "Exclude KS1";
            toolTipCTFImport.SetToolTip(checkBoxStageExcludeKS1, "Includes the following:");
            checkBoxStageExcludeKS1.UseVisualStyleBackColor = false;
            checkBoxStageExcludeKS1.Visible = false;
            // 
            // checkBoxStudentAddress
            // 
            checkBoxStudentAddress.Attribute = null;
            checkBoxStudentAddress.BackColor = System.Drawing.Color.Transparent;
            checkBoxStudentAddress.CausesValidation = false;
            checkBoxStudentAddress.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxStudentAddress.Description = "";
            checkBoxStudentAddress.Enabled = false;
            checkBoxStudentAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxStudentAddress.Location = new System.Drawing.Point(243, 20);
            checkBoxStudentAddress.Name = "checkBoxStudentAddress";
            checkBoxStudentAddress.ReadOnly = false;
            checkBoxStudentAddress.Size = new System.Drawing.Size(160, 16);
            checkBoxStudentAddress.TabIndex = 1;
            checkBoxStudentAddress.TabStop = false;
            checkBoxStudentAddress.Text = "Student Address";
            toolTipCTFImport.SetToolTip(checkBoxStudentAddress, "Includes the following:");
            checkBoxStudentAddress.UseVisualStyleBackColor = false;
            // 
            // checkBoxSenHistory
            // 
            checkBoxSenHistory.Attribute = null;
            checkBoxSenHistory.BackColor = System.Drawing.Color.Transparent;
            checkBoxSenHistory.CausesValidation = false;
            checkBoxSenHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxSenHistory.Description = "";
            checkBoxSenHistory.Enabled = false;
            checkBoxSenHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxSenHistory.Location = new System.Drawing.Point(27, 42);
            checkBoxSenHistory.Name = "checkBoxSenHistory";
            checkBoxSenHistory.ReadOnly = false;
            checkBoxSenHistory.Size = new System.Drawing.Size(160, 16);
            checkBoxSenHistory.TabIndex = 4;
            checkBoxSenHistory.TabStop = false;
            checkBoxSenHistory.Text = "SEN Information";
            toolTipCTFImport.SetToolTip(checkBoxSenHistory, "Includes the following:");
            checkBoxSenHistory.UseVisualStyleBackColor = false;
            // 
            // checkBoxProgrammeOfStudy
            // 
            checkBoxProgrammeOfStudy.Attribute = null;
            checkBoxProgrammeOfStudy.BackColor = System.Drawing.Color.Transparent;
            checkBoxProgrammeOfStudy.CausesValidation = false;
            checkBoxProgrammeOfStudy.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxProgrammeOfStudy.Description = "";
            checkBoxProgrammeOfStudy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxProgrammeOfStudy.Location = new System.Drawing.Point(242, 60);
            checkBoxProgrammeOfStudy.Name = "checkBoxProgrammeOfStudy";
            checkBoxProgrammeOfStudy.ReadOnly = false;
            checkBoxProgrammeOfStudy.AutoSize = true;
            checkBoxProgrammeOfStudy.Size = new System.Drawing.Size(160, 16);
            checkBoxProgrammeOfStudy.TabIndex = 10;
            checkBoxProgrammeOfStudy.Text = "Programme of Study(PoS)\r\nAssessments";
            checkBoxProgrammeOfStudy.UseVisualStyleBackColor = false;
            // 
            // checkBoxExternalExamResults
            // 
            checkBoxExternalExamResults.Attribute = null;
            checkBoxExternalExamResults.BackColor = System.Drawing.Color.Transparent;
            checkBoxExternalExamResults.CausesValidation = false;
            checkBoxExternalExamResults.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxExternalExamResults.Description = "";
            checkBoxExternalExamResults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxExternalExamResults.Location = new System.Drawing.Point(715, 60);
            checkBoxExternalExamResults.Name = "checkBoxExternalExamResults";
            checkBoxExternalExamResults.ReadOnly = false;
            checkBoxExternalExamResults.Size = new System.Drawing.Size(160, 16);
            checkBoxExternalExamResults.TabIndex = 11;
            checkBoxExternalExamResults.Text = "External Exam Results";
            checkBoxExternalExamResults.UseVisualStyleBackColor = false;
            // 
            // checkBoxLookedAfter
            // 
            checkBoxLookedAfter.Attribute = null;
            checkBoxLookedAfter.BackColor = System.Drawing.Color.Transparent;
            checkBoxLookedAfter.CausesValidation = false;
            checkBoxLookedAfter.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxLookedAfter.Description = "";
            checkBoxLookedAfter.Enabled = false;
            checkBoxLookedAfter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxLookedAfter.Location = new System.Drawing.Point(670, 20);
            checkBoxLookedAfter.Name = "checkBoxLookedAfter";
            checkBoxLookedAfter.ReadOnly = false;
            checkBoxLookedAfter.Size = new System.Drawing.Size(160, 16);
            checkBoxLookedAfter.TabIndex = 8;
            checkBoxLookedAfter.TabStop = false;
            checkBoxLookedAfter.Text = "Looked After";
            toolTipCTFImport.SetToolTip(checkBoxLookedAfter, "Includes the following:");
            checkBoxLookedAfter.UseVisualStyleBackColor = false;
            // 
            // checkBoxBasicDetails
            // 
            checkBoxBasicDetails.Attribute = null;
            checkBoxBasicDetails.BackColor = System.Drawing.Color.Transparent;
            checkBoxBasicDetails.CausesValidation = false;
            checkBoxBasicDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxBasicDetails.Description = "";
            checkBoxBasicDetails.Enabled = false;
            checkBoxBasicDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxBasicDetails.Location = new System.Drawing.Point(27, 20);
            checkBoxBasicDetails.Name = "checkBoxBasicDetails";
            checkBoxBasicDetails.ReadOnly = false;
            checkBoxBasicDetails.Size = new System.Drawing.Size(160, 16);
            checkBoxBasicDetails.TabIndex = 0;
            checkBoxBasicDetails.TabStop = false;
            checkBoxBasicDetails.Text = "Student Basic Details";
            toolTipCTFImport.SetToolTip(checkBoxBasicDetails, "Includes the following:");
            checkBoxBasicDetails.UseVisualStyleBackColor = false;
            // 
            // checkBoxAttendance
            // 
            checkBoxAttendance.Attribute = null;
            checkBoxAttendance.BackColor = System.Drawing.Color.Transparent;
            checkBoxAttendance.CausesValidation = false;
            checkBoxAttendance.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBoxAttendance.Description = "";
            checkBoxAttendance.Enabled = false;
            checkBoxAttendance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxAttendance.Location = new System.Drawing.Point(27, 64);
            checkBoxAttendance.Name = "checkBoxAttendance";
            checkBoxAttendance.ReadOnly = false;
            checkBoxAttendance.Size = new System.Drawing.Size(160, 16);
            checkBoxAttendance.TabIndex = 7;
            checkBoxAttendance.TabStop = false;
            checkBoxAttendance.Text = "Attendance Summary";
            toolTipCTFImport.SetToolTip(checkBoxAttendance, "Includes the following:");
            checkBoxAttendance.UseVisualStyleBackColor = false;
            // 
            // buttonRefresh
            // 
            buttonRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
            buttonRefresh.BackColor = System.Drawing.Color.Transparent;
            buttonRefresh.Enabled = false;
            buttonRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            buttonRefresh.Location = new System.Drawing.Point(723, 34);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.NoEdit = false;
            buttonRefresh.NoUIModify = false;
            buttonRefresh.OriginalText = "&Refresh";
            buttonRefresh.Size = new System.Drawing.Size(70, 25);
            buttonRefresh.TabIndex = 6;
            buttonRefresh.Text = "&Refresh";
            buttonRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTipCTFImport.SetToolTip(buttonRefresh, "Refresh the CTF Matching Screen if data in SYMETRO has been changed.\r\nWill not discard CTF Matches.");
            buttonRefresh.UseVisualStyleBackColor = false;
            buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonImport
            // 
            buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            buttonImport.BackColor = System.Drawing.Color.Transparent;
            buttonImport.Enabled = false;
            buttonImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            buttonImport.Location = new System.Drawing.Point(644, 784);
            buttonImport.Name = "buttonImport";
            buttonImport.NoEdit = false;
            buttonImport.NoUIModify = false;
            buttonImport.OriginalText = "&Import CTF";
            buttonImport.Size = new System.Drawing.Size(154, 24);
            buttonImport.TabIndex = 7;
            buttonImport.Text = "&Import CTF";
            toolTipCTFImport.SetToolTip(buttonImport, "Imports the file");
            buttonImport.UseVisualStyleBackColor = false;
            buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonPreviewReport
            // 
            buttonPreviewReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            buttonPreviewReport.BackColor = System.Drawing.Color.Transparent;
            buttonPreviewReport.Enabled = false;
            buttonPreviewReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonPreviewReport.Location = new System.Drawing.Point(471, 784);
            buttonPreviewReport.Name = "buttonPreviewReport";
            buttonPreviewReport.NoEdit = false;
            buttonPreviewReport.NoUIModify = false;
            buttonPreviewReport.OriginalText = "&Pre CTF Import Report";
            buttonPreviewReport.Size = new System.Drawing.Size(167, 24);
            buttonPreviewReport.TabIndex = 8;
            buttonPreviewReport.Text = "&Pre CTF Import Report";
            toolTipCTFImport.SetToolTip(buttonPreviewReport, "Pre CTF Import Report");
            buttonPreviewReport.UseVisualStyleBackColor = false;
            buttonPreviewReport.Click += new System.EventHandler(this.buttonPreviewReport_Click);
            // 
            // groupBoxMatch
            // 
            groupBoxMatch.AllowShadingWhenParentIsGroupBox = false;
            groupBoxMatch.BackColor = System.Drawing.SystemColors.Window;
            groupBoxMatch.BorderColor = System.Drawing.Color.Empty;
            groupBoxMatch.BorderWidth = 1;
            groupBoxMatch.Controls.Add(buttonImport);
            groupBoxMatch.Controls.Add(buttonPreviewReport);
            groupBoxMatch.Controls.Add(buttonRefresh);
            groupBoxMatch.Controls.Add(cTFPupilMathchingUserControl);
            groupBoxMatch.DrawBorder = false;
            groupBoxMatch.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.DefaultWithTitle;
            groupBoxMatch.LargeImage = false;
            groupBoxMatch.Location = new System.Drawing.Point(8, 392);
            groupBoxMatch.Name = "groupBoxMatch";
            groupBoxMatch.NoEdit = false;
            groupBoxMatch.NoUIModify = false;
            groupBoxMatch.OriginalText = "Match and Import";
            groupBoxMatch.PanelColour = System.Drawing.Color.Empty;
            groupBoxMatch.Size = new System.Drawing.Size(1137, 814);
            groupBoxMatch.TabIndex = 2;
            groupBoxMatch.TabStop = false;
            groupBoxMatch.Text = "Match and Import";
            groupBoxMatch.TitleImage = ButtonImage.None;
            groupBoxMatch.Visible = false;
            groupBoxMatch.SizeChanged += new System.EventHandler(this.groupBoxMatch_SizeChanged);
            // 
            // CTFImportDetail
            // 
            ForeColor = System.Drawing.Color.FromArgb(33, 93, 198);
            HasLinkPanel = false;
            LinkBarVisible = false;
            Name = "CTFImportDetail";
            Size = new System.Drawing.Size(902, 1186);
            CloseRequest += new System.ComponentModel.CancelEventHandler(basicClose);
            Load += new System.EventHandler(CTFImportDetail_Load);
            Paint += new System.Windows.Forms.PaintEventHandler(CTFImportDetail_Paint);
            pnlClient.ResumeLayout(false);
            groupBoxExceptionLog.ResumeLayout(false);
            groupBoxCTFImport.ResumeLayout(false);
            groupBoxCTFImport.PerformLayout();
            groupBoxEditOnRoll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlEnrollmentStatus).EndInit();
            panelEnrollmentStatus.ResumeLayout(false);
            groupBoxContainers.ResumeLayout(false);
            groupBoxMatch.ResumeLayout(false);
            ResumeLayout(false);
        }

    }
}
