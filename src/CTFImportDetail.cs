/*
 * Windows Forms detail screen for importing Common Transfer Files, which are XML, through a hosted
 * CTFImport process. Each constructor builds the designer controls and then runs
 * CommonInitialisation to set up the grids, the container mouse handler and the button images. The
 * constructors differ in how the import type is chosen: from a modal CTFSelectMenu, from a code
 * passed in, not at all (title only), or from a starting entity handed to Search. A chosen type
 * code and description are stored, added to the window title and turned into a bulleted info
 * label, and every listed type except PupAdd disables admission type and pre-admission selection.
 * On the first paint of a non-classic import, the user may change the matching scale, which the
 * hosted process saves only if it differs.
 */
namespace SYMETRO.UserInterfaces 
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.IO;
    using SYMETRO.Entities;
    using SYMETRO.Processes;

    using DevExpress.XtraEditors;

	public partial class CTFImportDetail : BasicDetailControl
	{
        #region Constants

        /// <summary>
        /// Public spacing constant in pixels between controls, available to layout code outside
        /// this class.
        /// </summary>
        public const int DISTANCE_BETWEEN_CONTROLS = 6;

        #endregion
        #region Private Members
        // this class hosts the process
        private CTFImport hostedProcess;

        /// <summary>
        /// Composite format string whose {0} is filled with the current CTFMatchingScale; with a
        /// scale of 3 the prompt starts "Matching Scale 3 selected.".
        /// </summary>
        private readonly string MSG_ASK_USER_SCALE_PRECISION =
    "Matching Scale {0} selected. \r\n Do you wish to change the CTF Matching Scale?";

        private string m_MSGXMLNOTFORSCHOOLNEW;

        private string errInvalidFile = "Select a valid CTF file to proceed";
        

        // this string is used to filter the open file dialog to only show Common Transfer Files
        private string openFilter = "XML files (*.xml)|???????_CTF_???????_???.xml";
        /// <summary>
        /// Each partial filter keeps the plain CTF pattern and adds one data-specific pattern after
        /// a semicolon, so both kinds of file appear under a single dialog entry; the text before
        /// the bar is what the user sees, and every ? matches one character, giving seven, the type
        /// code, seven and three characters.
        /// </summary>
        private string openpartialFilterKS1 = "CTF/KS1 files (*.xml)|???????_CTF_???????_???.xml;???????_KS1_???????_???.xml";
        private string openpartialFilterULN = "CTF/ULN files (*.xml)|???????_CTF_???????_???.xml;???????_ULN_???????_???.xml";
        private string openpartialFilterEXR = "CTF/Exam Result files (*.xml)|???????_CTF_???????_???.xml;???????_OTH_???????_???.xml";
        private string openpartialFilterKS2 = "CTF/KS2 files (*.xml)|???????_CTF_???????_???.xml;???????_KS2_???????_???.xml";
        private string openpartialFilterKS3 = "CTF/KS3 files (*.xml)|???????_CTF_???????_???.xml;???????_KS3_???????_???.xml";
        /// <summary>
        /// Phonics and FSP filters accept a third pattern, OTH, as well as their own code and CTF.
        /// </summary>
        private string openpartialFilterPHO = "CTF/PHO/OTH files (*.xml)|???????_CTF_???????_???.xml;???????_PHO_???????_???.xml;???????_OTH_???????_???.xml";
        private string openpartialFilterFSP = "CTF/FSP/OTH files (*.xml)|???????_CTF_???????_???.xml;???????_FSP_???????_???.xml;???????_OTH_???????_???.xml";
        private string openpartialFilterWNT = "CTF/WNT files (*.xml)|???????_CTF_???????_???.xml;???????_WNT_???????_???.xml";

        /// <summary>
        /// Error message shown when a file is rejected as not being a CTF, paired with
        /// expectedDocumentName below as the document name a valid file should carry.
        /// </summary>
        private string errNotCTFFile = "This file is not a CTF";
        // the expected first line of a Common Transfer File

        private string expectedDocumentName = "Common Transfer File";
        /// <summary>
        /// Message, caption and status texts used together when the default CTF import folder has
        /// not been configured.
        /// </summary>
        private string message = "Defaults for CTF are not configured, please setup the default folder for CTF Import";
        private string caption = "CTF configuration not done";
        private string status = "CTF configuration defaults are not set up";

        /// <summary>
        /// Two header strings for the exception log: the first for a title, the second as the first
        /// line written to a log.
        /// </summary>
        private string hdrExceptionLog = "CTF Import Exception Log ";
        private string writeHeaderLine = "-- CTF Import Exception Log -- ";

        private CTFEnumScreenAction screenAction;

        private string cTFVersion;

        /// <summary>
        /// Destination school identifiers; the source school group below mirrors them, with the
        /// name and region added.
        /// </summary>
        private string destSchoolLEA;
        private string destSchoolNumber;
        private string region;


        private string sourceSchoolLEA;
        private string sourceSchoolNumber;
        private string sourceSchoolName;
        private string sourceRegion;


        /// <summary>
        /// Header values read from a file's document header, kept for validation against the
        /// expected document name and the qualifier, creation time, supplier and academic year
        /// fields.
        /// </summary>
        private string documentName;
        private string workingDirectory;
        private string headerValidationDocumentQualifier;
        private string headerValidationDocumentCreationDateTime;
        private string headerValidationSupplierID;
        private string headerValidationAcademicYear;

        private string sourceFile;
        /// <summary>
        /// Separate schema file paths for version 3 and version 2 files, chosen from the file's
        /// version in cTFVersion.
        /// </summary>
        private string ver3SchemaFile;
        private string ver2SchemaFile;
        private string errorFile;

        /// <summary>
        /// Starts false and xmlValidationErrors starts empty, so a freshly opened screen reports no
        /// validation result.
        /// </summary>
        private bool isValidated = false;

        private string xmlValidationErrors = "";

        /// <summary>
        /// Zero until a pre-admission group is picked from the pre-admission list.
        /// </summary>
        private int preAdmissionGroupId = 0;

        //If matching required (Classic CTF), this control is used for show and create new matches
        private CTFPupilMathchingUserControl cTFPupilMathchingUserControl;
        /// <summary>
        /// Controls for the matching step of a classic import: the group box hosting the matching
        /// control and the buttons that move on to or refresh matching.
        /// </summary>
        private GroupBox groupBoxMatch;
        private Button buttonProceedForMatch;
        private Button buttonRefresh;

        private int indexException;
        private string wrtSecurityMessageHdr = "";
        private Button buttonImport;
        private Button buttonPreviewReport;
        private string sourcedenino;
        private string destdenino;
        private string m_SourceRegionCode;
        private CheckBox checkBoxNIContainer;
        private CheckBox checkBoxProgrammeOfStudy;

        /// <summary>
        /// File type codes matching the segment between underscores in the dialog filters above;
        /// EXR and the second phonics code share the value OTH.
        /// </summary>
        private string fileType = "CTF";
        private string fileType_for_KS1 = "KS1";
        private string fileType_for_ULN = "ULN";
        private string fileType_for_EXR = "OTH";
        private string fileType_for_KS2 = "KS2";
        private string fileType_for_KS3 = "KS3";
        private string fileType1_for_PHO = "PHO";
        private string fileType2_for_PHO = "OTH";
        private string fileType_for_FSP = "FSP";
        private string fileType_for_WNT = "WNT";


 
        /// <summary>
        /// Empty until a constructor receives a non-empty type code; the title-only and entity
        /// constructors leave both fields empty.
        /// </summary>
        private string ctfelectedTypeCode = "";
        private string ctfSelectedTypeDescription = "";

        /// <summary>
        /// Messages for source or destination schools whose LEA, phase or Deni number fails
        /// validation.
        /// </summary>
        private string errInvalidSourceLEA = "This source school LEA is not valid";
        private string errInvalidDestinationLEA = "This destination school LEA is not valid";
        private string errInvalidDestinationPhase = "This destination school Phase is not valid";
        private string errInvalidSourceDeni = "This source school Deni Number is not valid";
        private string errInvalidDestinationDeni = "This destination school Deni Number is not valid";

        private System.ComponentModel.IContainer components;
        private Label labelCTFfile;
        private Label labelCTFinfo;
        private Label labelEffectiveDate;
        private Label labelPlaceNewPupil;
        private TextBox textBoxFileLocation;
        private System.Windows.Forms.ComboBox comboBoxAdmissionType;
        private Label labelPupilinFile;
        private Label labelPupilProcessed;
        private Label labelNewPupil;
        private TextBox textBoxPupilinFile;
        private TextBox textBoxPupilProcessed;
        private TextBox textBoxNewPupil;
        private System.Windows.Forms.OpenFileDialog openFileDialogCTFFile;
        private GroupBox groupBoxExceptionLog;
        private Button buttonCTFFile;
        private GroupBox groupBoxCTFImport;
        private System.Windows.Forms.ImageList imageListStandard;
        private GroupBox groupBoxEditOnRoll;
        private Grid2 gridControlEnrollmentStatus;
        private System.Windows.Forms.ToolBar toolBarEnrollmentStatus;
        private System.Windows.Forms.ToolBarButton toolBarButtonEnrollmentStatusSave;
        private System.Windows.Forms.Panel panelEnrollmentStatus;
        private MaintainedListView maintainedListViewException;
        private SYMETRO.Processes.CTFPrintDocument printDialogCTFException;
        private System.Windows.Forms.SaveFileDialog saveFileDialogCTFException;
        private MaintainedListView maintainedListViewPreAdmission;
        private GroupBox groupBoxContainers;
        private CheckBox checkBoxSchoolHistory;
        private CheckBox checkBoxContacts;
        private CheckBox checkBoxFSMHistory;
        private CheckBox checkBoxWelshDetails;
        private CheckBox checkBoxStageAssessments;
        private CheckBox checkBoxOverwriteAssessment;
        private CheckBox checkBoxStageExcludeKS1;
        private CheckBox checkBoxStudentAddress;
        private CheckBox checkBoxSenHistory;
        private CheckBox checkBoxLookedAfter;
        private CheckBox checkBoxBasicDetails;
        private CheckBox checkBoxAttendance;
        private System.Windows.Forms.ToolTip toolTipCTFImport;
        private CheckBox checkBoxExternalExamResults;
        private TextBox textBoxEffectiveDate;
        private TextBox textBoxDataDescriptor;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Sets the window title straight from the caller and never asks for an import type, so the
        /// type code fields stay empty.
        /// </summary>
        public CTFImportDetail(string title)
		{
			InitializeComponent();
            CommonInitialisation();

            this.Text = title;
            setupHelp();
        }

        /// <summary>
        /// Shows the type selection menu modally before the screen appears; if it returns an empty
        /// code, the title, stored type and info label keep their defaults and every control stays
        /// enabled.
        /// </summary>
        public CTFImportDetail()
        {
			InitializeComponent();
            CommonInitialisation();

            String ctfInfoLText = "";
            setupHelp();

            CTFSelectMenu ctfMenu = new CTFSelectMenu("import");
            ctfMenu.ShowDialog();
            if (ctfMenu.CTFSelectedTypeCode != "")
            {//get the selected menu item
                // Appends the description in brackets to the existing title, for example a
                // description of "KS2 Import" adds " (KS2 Import)".
                this.Text = this.Text + " " + "(" + ctfMenu.CTFSelectedTypeDescription + ")";

                ctfelectedTypeCode = ctfMenu.CTFSelectedTypeCode;
                ctfSelectedTypeDescription = ctfMenu.CTFSelectedTypeDescription;

                // Only PupAdd leaves the admission type and pre-admission list enabled, because
                // only that type adds new pupils; a code not matched here leaves the label empty
                // and the controls enabled.
                if (ctfelectedTypeCode == "PupAdd")  //Full Import CTF
                {
                    ctfInfoLText = "• New pupils and their data will be added.\n\r• Data for existing pupils will be ignored\n\r• Pupil matching is needed to determine\n\r  which pupils are new";
                }
                else if (ctfelectedTypeCode == "PupExt")  //Extended Import CTF
                {
                    ctfInfoLText = "• Data will only be added for existing pupils.\n\r• New pupils will not be added";

                    // Types that only add data for existing pupils have no admission to set up, so
                    // these selectors are disabled.
                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupRULN")  //ULN Import CTF
                {
                    ctfInfoLText = "• Only ULNs will be added.\n\r• ULNs will only be added for existing pupils\n\r• ULNs will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupKS1")  //KS1 Import CTF
                {
                    ctfInfoLText = "• Only KS1 will be added.\n\r• KS1 will only be added for existing pupils\n\r• KS1 will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupKS2")  //KS2 Import CTF
                {
                    ctfInfoLText = "• Only KS2 will be added.\n\r• KS2 will only be added for existing pupils\n\r• KS2 will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupKS3")  //KS3 Import CTF
                {
                    ctfInfoLText = "• Only KS3 will be added.\n\r• KS3 will only be added for existing pupils\n\r• KS3 will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupPHO")  //Phonics Import CTF
                {
                    ctfInfoLText = "• Only Phonics Test results will be imported.\n\r• Phonics Test results  will only be added for existing pupils\n\r• Phonics Test results will only be added where not\n\r  already present";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupFSP")  //FSP Import CTF
                {
                    ctfInfoLText = "• Only FSP will be imported.\n\r• FSP will only be added for existing pupils\n\r• FSP will only be added where not\n\r  already present";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupWNT")  //WNT Import CTF
                {
                    ctfInfoLText = "• Only WNT will be imported.\n\r• WNT will only be added for existing pupils\n\r• WNT will only be added where not\n\r  already present";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }

                // Written once after the chain, so every branch only has to set the local text.
                labelCTFinfo.Text = ctfInfoLText;
            }
            
        }

        /// <summary>
        /// Same behaviour as the menu constructor, but the caller supplies the code and
        /// description, and this chain also recognises the code "EXR" for exam results.
        /// </summary>
        public CTFImportDetail(string ctfSelectedTypeCode, string ctfTypeDescription)
        {
            InitializeComponent();
            CommonInitialisation();

            String ctfInfoLText = "";
            setupHelp();

            if (ctfSelectedTypeCode != "")
            {
                ctfelectedTypeCode = ctfSelectedTypeCode;
                ctfSelectedTypeDescription = ctfTypeDescription;

                this.Text = this.Text + " " + "(" + ctfTypeDescription + ")";

                if (ctfSelectedTypeCode == "PupAdd")  //Full Import CTF
                {
                    ctfInfoLText = "• New pupils and their data will be added.\n\r• Data for existing pupils will be ignored\n\r• Pupil matching is needed to determine\n\r  which pupils are new";
                }
                else if (ctfSelectedTypeCode == "PupExt")  //Extended Import CTF
                {
                    ctfInfoLText = "• Data will only be added for existing pupils.\n\r• New pupils will not be added";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfSelectedTypeCode == "PupRULN")  //ULN Import CTF
                {
                    ctfInfoLText = "• Only ULNs will be added.\n\r• ULNs will only be added for existing pupils\n\r• ULNs will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfSelectedTypeCode == "EXR")
                {
                    ctfInfoLText = "• Only exam results will be added.\n\r• Exam results will only be added for existing \n\r  pupils\n\r• Exam results will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupKS1")  //KS1 Import CTF
                {
                    ctfInfoLText = "• Only KS1 will be added.\n\r• KS1 will only be added for existing pupils\n\r• KS1 will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfelectedTypeCode == "PupKS2")  //KS2 Import CTF
                {
                    ctfInfoLText = "• Only KS2 will be added.\n\r• KS2 will only be added for existing pupils\n\r• KS2 will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfSelectedTypeCode == "PupKS3")  //KS3 Import CTF
                {
                    ctfInfoLText = "• Only KS3 will be added.\n\r• KS3 will only be added for existing pupils\n\r• KS3 will only be added where they\n\r  are missing";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfSelectedTypeCode == "PupPHO")  //Phonics Import CTF
                {
                    ctfInfoLText = "• Only Phonics Test results will be imported.\n\r• Phonics Test results will only be added for existing pupils\n\r• Phonics Test results will only be added where not\n\r  already present";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfSelectedTypeCode == "PupFSP")  //FSP Import CTF
                {
                    ctfInfoLText = "• Only FSP will be imported.\n\r• FSP will only be added for existing pupils\n\r• FSP will only be added where not\n\r  already present";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }
                else if (ctfSelectedTypeCode == "PupWNT")  //WNT Import CTF
                {
                    ctfInfoLText = "• Only WNT will be imported.\n\r• WNT will only be added for existing pupils\n\r• WNT will only be added where not\n\r  already present";

                    comboBoxAdmissionType.Enabled = false;
                    maintainedListViewPreAdmission.Enabled = false;
                }

                labelCTFinfo.Text = ctfInfoLText;
            }
            
        }

        /// <summary>
        /// Opens the screen on a given entity through Search, after help is set up; no type menu is
        /// shown, so the type code stays empty.
        /// </summary>
        public CTFImportDetail(IIDEntity entityToStartWith)
		{
			InitializeComponent();
            CommonInitialisation();

            setupHelp();
            Search(entityToStartWith);
		}

        /// <summary>
        /// Relies on the designer controls already existing, so every constructor calls it
        /// immediately after InitializeComponent.
        /// </summary>
        private void CommonInitialisation()
        {
            // NONE marks the context menu link as having no source entity type for this screen.
            this.ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;

            initializeEnrollmentGrid();
            initializePreAdmissionGrid();
            initializeExceptionGrid();

            this.groupBoxContainers.MouseMove += new MouseEventHandler(this.groupBoxContainers_MouseMove);

            // The manager gets false while in the designer, so design-time hosting can skip
            // runtime behaviour.
            InterfaceManager = new UserInterfaceManager(this, !DesignMode);

            buttonRefresh.ImageList = this.imageListStandard;
            // Both buttons take their icons by position from the shared standard image list, so
            // reordering that list changes these images.
            buttonRefresh.ImageIndex = 20;

            buttonPreviewReport.ImageList = this.imageListStandard;
            buttonPreviewReport.ImageIndex = 33;
        }

        #endregion Constructor

        public event EventHandler NavigateToBrowsers;



        /// <summary>
        /// Returns a one-element array holding the simple type name "CTFImport", without the
        /// namespace.
        /// </summary>
        public static string[] HostedProcessName()
        {
            return new string[] { (typeof(CTFImport)).Name };
        }

        private void CTFImportDetail_Paint(object sender, PaintEventArgs e)
        {
            // Unsubscribing at the start makes the handler run once per control, even though Paint
            // fires on every repaint.
            this.Paint -= new System.Windows.Forms.PaintEventHandler(this.CTFImportDetail_Paint);
            // Classic imports use the separate pupil matching control instead, so only non-classic
            // imports offer a scale change.
            if (!hostedProcess.ImportInfoEntity.ClassicCTF)
            {
                // Question box owned by this control with Yes as the default button; any answer
                // other than Yes leaves the scale unchanged.
                DialogResult scaleResult = MessageBox.Show(this, string.Format(MSG_ASK_USER_SCALE_PRECISION, hostedProcess.ImportInfoEntity.CTFMatchingScale), Cache.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (scaleResult == DialogResult.Yes) //Want to change
                {
                    // The current scale is copied into a local and offered as the starting choice
                    // in the precision control.
                    int ScaleToOfferOnStartUp = hostedProcess.ImportInfoEntity.CTFMatchingScale;
                    CTFMatchingPrecisionControl.InvokeScale(this.ParentForm, ScaleToOfferOnStartUp, (setScaleSender, eve) =>
                    {
                        // The callback expects its sender to be a Button whose Tag holds a boxed
                        // int; any other sender or Tag type throws an invalid cast.
                        int CTFMatchingScaleSelected = (int)((System.Windows.Forms.Button)setScaleSender).Tag;
                        // Choosing the scale already in use triggers no save; for example, current
                        // 3 and selected 3 does nothing, while selected 5 saves 5.
                        if (CTFMatchingScaleSelected != hostedProcess.ImportInfoEntity.CTFMatchingScale) //User has changed the matching scale
                        {
                            hostedProcess.SaveMatchingScaleDetails(CTFMatchingScaleSelected);
                        }
                    });
                }//See if user wants to change the matching scale
            }
        }     
    }
}
