/*
 * Drives the CTF import screen: choosing the file, choosing where new pupils are placed, and the
 * Proceed step that checks the file header and hands the file on for transformation. Event
 * handlers keep the four import buttons in step with the file path, the admission type combo and
 * the stage-assessment options, using validImportFile, validateMandataryFields and the selected
 * type code ctfelectedTypeCode. buttonProceedForMatch_Click reads the header into class fields and
 * checks region, school identity and CTF version. It then takes one of two paths: the non-classic
 * path transforms the file and shows the matching group box, while the classic path transforms,
 * writes an import log entry and shows the exception log. The import file attribute's change flag
 * links the steps: Proceed clears it, and a later file choice that sets it hides the stale
 * matching screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.XPath;
using SYMETRO.Entities;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using SYMETRO.UserInterfaces;

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// Summary description for CTFImportDetail.
    /// </summary>
    public partial class CTFImportDetail : BasicDetailControl
    {

        /// <summary>
        /// Keeps the two dependent stage-assessment options usable only while the stage-assessments
        /// box is ticked. When that box is unticked, any ticked dependent option is cleared both on
        /// screen and in the import info entity, so a disabled option is never left set in the
        /// entity.
        /// </summary>
        private void checkBoxStageAssessments_CheckedChanged(object sender, System.EventArgs e)
        {

            CheckBox tempchkbox = (CheckBox)sender;
            checkBoxOverwriteAssessment.Enabled = tempchkbox.Checked;
            checkBoxStageExcludeKS1.Enabled = tempchkbox.Checked;

            if (!(tempchkbox.Checked) && checkBoxOverwriteAssessment.Checked)
            {
                checkBoxOverwriteAssessment.Checked = false;
                hostedProcess.ImportInfoEntity.OverwriteStageAssessmentsAttribute.Value = false;
            }


            if (!(tempchkbox.Checked) && checkBoxStageExcludeKS1.Checked)
            {
                checkBoxStageExcludeKS1.Checked = false;
                hostedProcess.ImportInfoEntity.ExcludeKeyStage1AssessmentsAttribute.Value = false;
            }
        }

        /// <summary>
        /// Runs when the control is closing and clears the status bar so this screen's last message
        /// does not remain. The close is never cancelled here.
        /// </summary>
        private void basicClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Cache.StatusMessage(EMPTYSTRING,UserMessageEventEnum.Message);
        }

        /// <summary>
        /// Shared handler for input controls. It only forwards to dataChanged, so any change
        /// tracking lives there.
        /// </summary>
        protected void userInputEvent(object sender, System.EventArgs args)
        {
            dataChanged();
        }

        /// <summary>
        /// Turns the four import-stage buttons on or off together. Callers use it as the single
        /// switch for whether the user may go on with the current file and options.
        /// </summary>
        private void enableDisableImportControls(bool enable)
        {
            buttonProceedForMatch.Enabled = enable;
            buttonRefresh.Enabled = enable;
            buttonImport.Enabled = enable;
            buttonPreviewReport.Enabled = enable;
        }

        /// <summary>
        /// Returns true when the required fields are filled. On a missing field it disables the
        /// import buttons, shows an error in the status bar and returns false. The placement combo
        /// is required only while it is enabled and only for the GEN and PupAdd type codes; other
        /// codes pass with no selection. The effective date is checked only when its text box is
        /// visible, which comboBoxAdmissionType_SelectedIndexChanged ties to the On-Roll choice.
        /// </summary>
        private bool validateMandataryFields()
        {
            if (comboBoxAdmissionType.Enabled && comboBoxAdmissionType.SelectedItem == null)
            {
                if (ctfelectedTypeCode == "GEN" || ctfelectedTypeCode == "PupAdd")
                {
                    enableDisableImportControls(false);
                    Cache.StatusMessage("Select the option for Place new pupils in field", UserMessageEventEnum.Error);
                    return false;
                }

            }
            // Index 0 counts as no choice as well, so the first item in the combo acts as a
            // placeholder: selecting it fails the same way as selecting nothing.
            if (comboBoxAdmissionType.Enabled && comboBoxAdmissionType.SelectedItem != null && comboBoxAdmissionType.SelectedIndex == 0)
            {
                if (ctfelectedTypeCode == "GEN" || ctfelectedTypeCode == "PupAdd")
                {
                    enableDisableImportControls(false);
                    Cache.StatusMessage("Select the option for Place new pupils in field", UserMessageEventEnum.Error);
                    return false;
                }
            }
            if (textBoxEffectiveDate.Visible && !textBoxEffectiveDate.Attribute.Valid())
            {
                enableDisableImportControls(false);
                Cache.StatusMessage("Effective date is missing or invalid", UserMessageEventEnum.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Proceed step. Each failed check writes a status message, restores the cursor if it was
        /// changed, and returns, leaving the screen as it was. The checks run in this order:
        /// options or confirmation, duplicate records, file validity, header fields, region and
        /// school identity, and CTF version. The transformation for the classic or non-classic path
        /// follows.
        /// </summary>
        private void buttonProceedForMatch_Click(object sender, System.EventArgs e)
        {
            if (!hostedProcess.ImportInfoEntity.ClassicCTF)
            {
                if (!validateMandataryFields())
                {
                    return;
                }
            }
            else
            {
                // Classic CTF skips the mandatory-field check and asks for confirmation instead.
                // Button2 makes No the default, so pressing Enter cancels.
                if (DialogResult.No == MessageBox.Show(MSGADDRESSTIDYANDMERGE, "SYMETRO.Net", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    return;
                }
            }
            // A result of 100 from the duplicate check stops the import before the file is opened;
            // any other return value lets it go on.
            if (hostedProcess.CheckForDuplicateRecords() == 100)
            {
                MessageBox.Show(MSG_DUPLICATE_RECORDS_CHECK, "SYMETRO.Net", MessageBoxButtons.OK);
                return;
            }

            // The path is read again from the text box, so the import uses what is on screen now.
            // The DENI strings and the four part strings start empty and stay empty unless a
            // Northern Ireland branch below fills them.
            sourceFile = textBoxFileLocation.Text;
            sourcedenino = "";
            destdenino = "";
            string temppart1 = "";
            string temppart2 = "";
            string temppart3 = "";
            string temppart4 = "";
            // On an invalid file, non-classic mode disables all four import buttons, while classic
            // mode disables only Import.
            if (!(validImportFile(sourceFile)))
            {
                Cache.StatusMessage(errInvalidFile, UserMessageEventEnum.Error);
                if (!hostedProcess.ImportInfoEntity.ClassicCTF)
                {
                    enableDisableImportControls(false);
                }
                else
                {
                    buttonImport.Enabled = false;
                }
                return;
            }

            // The cursor in place before the wait cursor is kept so every early return below can
            // put it back.
            Cursor pretransformationCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            this.maintainedListViewException.Items.Clear();
            XmlDocument doc = new XmlDocument();
            // With no resolver, the document does not fetch external resources such as DTDs or
            // external entities while loading.
            doc.XmlResolver = null;
            XmlElement instance;
            XmlNode selected;
            try
            {
                doc.Load(sourceFile);
                // A missing Header element, or any missing node below it, makes InnerText throw
                // NullReferenceException, which the third catch turns into the not-valid message.
                // Each path beginning with // is absolute, so SelectSingleNode returns the first
                // matching node anywhere in the document, not only under Header.
                instance = doc.DocumentElement["Header"]; // Opens the Header node, instance now contains sub-nodes
                selected = instance.SelectSingleNode("//CTFversion"); //go straight to the node I need.
                cTFVersion = selected.InnerText;
                selected = instance.SelectSingleNode("//DocumentName");
                documentName = selected.InnerText;
                selected = instance.SelectSingleNode("//SourceSchool/AcademicYear");
                headerValidationAcademicYear = selected.InnerText;
                // The creation date is read only for the two versions the entity names; for any
                // other version the field keeps the value it held before this call.
                if ((cTFVersion == hostedProcess.ImportInfoEntity.PreviousVersion || cTFVersion == hostedProcess.ImportInfoEntity.CurrentVersion))
                {
                    selected = instance.SelectSingleNode("//DateTime");
                    headerValidationDocumentCreationDateTime = selected.InnerText;
                }
                selected = instance.SelectSingleNode("//DocumentQualifier");
                headerValidationDocumentQualifier = selected.InnerText;
                selected = instance.SelectSingleNode("//SupplierID");
                headerValidationSupplierID = selected.InnerText;
                selected = instance.SelectSingleNode("//DestSchool/LEA");
                destSchoolLEA = selected.InnerText;
                selected = instance.SelectSingleNode("//DestSchool/Estab");
                destSchoolNumber = selected.InnerText;
                selected = instance.SelectSingleNode("//SourceSchool/LEA");
                sourceSchoolLEA = selected.InnerText;
                selected = instance.SelectSingleNode("//SourceSchool/Estab");
                sourceSchoolNumber = selected.InnerText;
                selected = instance.SelectSingleNode("//SourceSchool/SchoolName");
                sourceSchoolName = selected.InnerText;
            }
            catch (FileNotFoundException fnfe)
            {
                Cache.StatusMessage(fnfe.Message, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }
            catch (XmlException ex)
            {
                Cache.StatusMessage("Invalid XML file error: " + ex.Message, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }
            catch (NullReferenceException)
            {
                Cache.StatusMessage(MSGXMLNOTVALID, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }

            // Every required header value must differ from EMPTYSTRING. An element that is present
            // but blank passes the load step and is rejected here.
            if (headerValidationSupplierID == EMPTYSTRING || headerValidationDocumentQualifier == EMPTYSTRING
                || headerValidationDocumentCreationDateTime == EMPTYSTRING || headerValidationAcademicYear == EMPTYSTRING
                || documentName == EMPTYSTRING || sourceSchoolLEA == EMPTYSTRING || sourceSchoolNumber == EMPTYSTRING
                || sourceSchoolName == EMPTYSTRING || cTFVersion == EMPTYSTRING)
            {
                Cache.StatusMessage(MSGXMLNOTVALID, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }
            // The document name must equal expectedDocumentName exactly, so a well-formed file of
            // another document type is refused as not a CTF file.
            if (documentName != expectedDocumentName)
            {
                Cache.StatusMessage(errNotCTFFile, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }


            //  Determine source region
            m_SourceRegionCode = hostedProcess.GetSourceSchoolRegionCode(sourceSchoolLEA);
            // A source LEA starting with "00" marks a Northern Ireland school. Any other source
            // takes this installation's region, except that an installation in N_IRELAND records
            // it as "ENG". Example: source LEA "8881" with region N_IRELAND gives "ENG"; source
            // LEA "0012" gives N_IRELAND whatever the region.
            sourceRegion = N_IRELAND;
            if (sourceSchoolLEA.Substring(0, 2) != "00")  // NOT N.Ireland
            {
                if (region == N_IRELAND)
                {
                    sourceRegion = "ENG";
                }
                else
                {
                    sourceRegion = region;
                }
            }

            // Get Dependent N. Ireland Info
            if (sourceRegion == N_IRELAND)
            {
                // Parsing to int and back drops leading zeros, so "0012" becomes "12". If the text
                // is not numeric, a status error is shown and the original text is kept.
                try
                {
                    sourceSchoolLEA = Convert.ToInt32(sourceSchoolLEA).ToString();
                }
                catch (FormatException)
                {
                    Cache.StatusMessage(errInvalidSourceLEA, UserMessageEventEnum.Error);
                }


                instance = doc.DocumentElement["Header"];
                selected = instance.SelectSingleNode("//SourceSchool/SuppInfo/DENInumber");

                if (selected == null)
                {
                    Cache.StatusMessage(errInvalidSourceDeni, UserMessageEventEnum.Error);
                    this.Cursor = pretransformationCursor;
                    return;
                }
                sourcedenino = selected.InnerText;

                // A DENI number must be exactly 7 characters and is split into parts of 1, 1, 1
                // and 4 characters: "1234567" gives "1", "2", "3" and "4567". The three single
                // characters go through int to check that they are digits; a non-digit shows the
                // error and keeps the character.
                if (sourcedenino.Length == 7)
                {
                    temppart1 = sourcedenino.Substring(0, 1);
                    temppart2 = sourcedenino.Substring(1, 1);
                    temppart3 = sourcedenino.Substring(2, 1);
                    temppart4 = sourcedenino.Substring(3, 4);

                    try
                    {
                        temppart1 = Convert.ToInt32(temppart1).ToString();
                    }
                    catch (FormatException)
                    {
                        Cache.StatusMessage(errInvalidSourceDeni, UserMessageEventEnum.Error);
                    }
                    try
                    {
                        temppart2 = Convert.ToInt32(temppart2).ToString();
                    }
                    catch (FormatException)
                    {
                        Cache.StatusMessage(errInvalidSourceDeni, UserMessageEventEnum.Error);
                    }
                    try
                    {
                        temppart3 = Convert.ToInt32(temppart3).ToString();
                    }
                    catch (FormatException)
                    {
                        Cache.StatusMessage(errInvalidSourceDeni, UserMessageEventEnum.Error);
                    }
                }
                else
                {
                    Cache.StatusMessage(errInvalidSourceDeni, UserMessageEventEnum.Error);
                    this.Cursor = pretransformationCursor;
                    return;
                }
            }

            // The destination side is read only when this installation is in Northern Ireland. It
            // reuses temppart1 to temppart4, so any values from the source DENI are replaced, and
            // the school check below compares the destination DENI.
            if (region == N_IRELAND)
            {
                try
                {
                    destSchoolLEA = Convert.ToInt32(destSchoolLEA).ToString();
                }
                catch (FormatException)
                {
                    Cache.StatusMessage(errInvalidDestinationLEA, UserMessageEventEnum.Error);
                }


                instance = doc.DocumentElement["Header"];
                selected = instance.SelectSingleNode("//DestSchool/SuppInfo/DENInumber");
                if (selected == null)
                {
                    Cache.StatusMessage(errInvalidDestinationDeni, UserMessageEventEnum.Error);
                    this.Cursor = pretransformationCursor;
                    return;
                }
                destdenino = selected.InnerText;

                if (destdenino.Length == 7)
                {
                    temppart1 = destdenino.Substring(0, 1);
                    temppart2 = destdenino.Substring(1, 1);
                    temppart3 = destdenino.Substring(2, 1);
                    temppart4 = destdenino.Substring(3, 4);

                    try
                    {
                        temppart1 = Convert.ToInt32(temppart1).ToString();
                    }
                    catch (FormatException)
                    {
                        Cache.StatusMessage(errInvalidDestinationDeni, UserMessageEventEnum.Error);
                    }
                    try
                    {
                        temppart2 = Convert.ToInt32(temppart2).ToString();
                    }
                    catch (FormatException)
                    {
                        Cache.StatusMessage(errInvalidDestinationDeni, UserMessageEventEnum.Error);
                    }
                    try
                    {
                        temppart3 = Convert.ToInt32(temppart3).ToString();
                    }
                    catch (FormatException)
                    {
                        Cache.StatusMessage(errInvalidDestinationDeni, UserMessageEventEnum.Error);
                    }
                }
                else
                {
                    Cache.StatusMessage(errInvalidDestinationDeni, UserMessageEventEnum.Error);
                    this.Cursor = pretransformationCursor;
                    return;
                }
            }


            // CHECK TO SEE IF BOTH SOURCE AND DEST DENI ARE VALID FOR N_IRELAND TO ENGLAND, OR WALES
            // for now do not allow crossboard imports
            if ((sourceRegion != N_IRELAND && region == N_IRELAND))
            {
                // Northern Ireland installation with a file from elsewhere is refused.
                Cache.StatusMessage(MSGIMPORTACROSSBOARDER, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }
            // A file from Northern Ireland with an installation elsewhere is refused too. With
            // both checks, past this point sourceRegion is N_IRELAND exactly when region is.
            if ((sourceRegion == N_IRELAND && region != N_IRELAND))
            {
                Cache.StatusMessage(MSGIMPORTACROSSBOARDER, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }

            // The destination DENI parts must match this school's LEA number, phase code,
            // governance code and school number, each compared as the text of the school detail
            // value. Any one mismatch rejects the file.
            if (region == N_IRELAND)
            {
                //      check to see if the dest leaving school is me
                if (!((temppart1 == hostedProcess.SchoolDetailEntity.LeaNumber.ToString())
                    && (temppart2 == hostedProcess.SchoolDetailEntity.Phasecode.ToString())
                    && (temppart3 == hostedProcess.SchoolDetailEntity.Governancecode.ToString())
                    && (temppart4 == hostedProcess.SchoolDetailEntity.SchoolNumber.ToString())))
                {
                    Cache.StatusMessage(MSGXMLNOTFORSCHOOL, UserMessageEventEnum.Error);
                    this.Cursor = pretransformationCursor;
                    return;
                }
            }

            // In every region, the header's destination Estab and LEA must equal this school's
            // number and LEA. For Northern Ireland, the LEA compared is the form with leading
            // zeros removed above.
            if (!(destSchoolNumber == hostedProcess.SchoolDetailEntity.SchoolNumberAttribute.ToString()
                && destSchoolLEA == hostedProcess.SchoolDetailEntity.LeaNumberAttribute.ToString()))
            {
                Cache.StatusMessage(MSGXMLNOTFORSCHOOLNEW, UserMessageEventEnum.Error);
                this.Cursor = pretransformationCursor;
                return;
            }
            // When only automatic import is permitted, the source school must also be this same
            // school, so the file has to be one this school produced.
            if (hostedProcess.PermitAutoImportOnly)
            {
                if (!(sourceSchoolNumber == hostedProcess.SchoolDetailEntity.SchoolNumberAttribute.ToString() &&
                sourceSchoolLEA == hostedProcess.SchoolDetailEntity.LeaNumberAttribute.ToString()))
                {
                    Cache.StatusMessage(MSGXMLNOTFROMSCHOOL, UserMessageEventEnum.Error);
                    this.Cursor = pretransformationCursor;
                    return;
                }
            }
            sourceFile = textBoxFileLocation.Text;

            // Validate Source XML file against the CTF schema.
            int versionTooOld = 0;
            // The text reader opens the file here. The validating reader wraps it and is
            // configured further below, after the version checks.
            XmlTextReader sourceFileReader;
            XmlValidatingReader validatingReader;
            XmlSchemaCollection schemaCollection;
            sourceFileReader = new XmlTextReader(sourceFile);
            validatingReader = new XmlValidatingReader(sourceFileReader);
            schemaCollection = new XmlSchemaCollection();

            //If the version of the file is older than the previous CTF version
            if (Convert.ToDecimal(cTFVersion) < Convert.ToDecimal(hostedProcess.ImportInfoEntity.PreviousVersion))
            {
                // A version numerically below PreviousVersion is reported as too old, and the flag
                // set here makes the method return after the version checks. Example: "9.0"
                // against PreviousVersion "10.0" is too old. The equality tests below compare
                // strings, so the text must match PreviousVersion or CurrentVersion exactly to
                // pick their XSL paths.
                MessageBox.Show(string.Format("The file you are trying to import is version {0} which is older than the expected version {1} or {2}\n"
                    , cTFVersion, hostedProcess.ImportInfoEntity.PreviousVersion, hostedProcess.ImportInfoEntity.CurrentVersion), "CTF Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
                versionTooOld = 1;
            }
            else if (cTFVersion == hostedProcess.ImportInfoEntity.PreviousVersion)
            {
                //Initialize XSL for Prev CTF version control.
                hostedProcess.InitializeCTFVersionPrevNAWXSLFilePaths();
            }
            else if (cTFVersion == hostedProcess.ImportInfoEntity.CurrentVersion)
            {
                //Initialize XSL for Curr CTF Version
                hostedProcess.InitializeCTFVersionCurrNAWXSLFilePaths();
            }
            else if (MessageBox.Show("The file you are trying to import is version " + cTFVersion + " which is newer than the expected version " + hostedProcess.ImportInfoEntity.PreviousVersion + " or " + hostedProcess.ImportInfoEntity.CurrentVersion + " ",
                    "CTF Import", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // The dialog offers only OK, so this branch always ends the method: a version that
                // is not too old and equals neither expected string is refused.
                this.Cursor = pretransformationCursor;
                return;
            }

            if (versionTooOld == 1)
            {
                this.Cursor = pretransformationCursor;
                return;
            }
            // The validating reader is set for XSD schema validation with an empty schema
            // collection, and its errors are routed to ValidateSchema. xmlValidationErrors and
            // isValidated are what the branches below test, so they are reset to a no-error state
            // here.
            validatingReader.ValidationType = ValidationType.Schema;
            validatingReader.Schemas.Add(schemaCollection);
            validatingReader.ValidationEventHandler += new ValidationEventHandler(ValidateSchema);
            xmlValidationErrors = EMPTYSTRING;
            isValidated = true;
            Cache.StatusMessage(MSGVALIDATINGXML, UserMessageEventEnum.Message);
            //  Non classic codes all use Disk Tools.
            if (hostedProcess.ImportInfoEntity.ClassicCTF == false)
            {
                // When isValidated is false, the collected error text is written to errorFile,
                // replacing its contents, and shown in an ErrorDialog; the group boxes are then
                // hidden further down.
                if (isValidated)
                {
                    Cache.StatusMessage(MSGXMLVALIDATED, UserMessageEventEnum.Message);
                }
                else
                {
                    StreamWriter file = new StreamWriter(errorFile);
                    file.Write(xmlValidationErrors);
                    file.Close();
                    Cache.StatusMessage(MSGVALIDATIONFAILED, UserMessageEventEnum.Message);
                    ErrorDialog ed = new ErrorDialog(errorFile);
                    ed.ShowDialog();
                }

                if (isValidated)
                {
                    try
                    {
                        // transformCTFFile works from the current screenAction. After it succeeds,
                        // the matching group box is shown, the exception log and on-roll boxes are
                        // hidden, and the link bar is configured after these visibility changes.
                        transformCTFFile(screenAction);
                        groupBoxMatch.Visible = true;
                        buttonRefresh.Enabled = true;
                        groupBoxExceptionLog.Visible = false;
                        groupBoxEditOnRoll.Visible = false;
                        this.LinkBar.Configure();
                        reconfigureGroupBoxes(groupBoxMatch);

                        cTFPupilMathchingUserControl.SelectMatchingScreenControls();
                        // Clearing the file attribute's change flag marks the file now on the
                        // matching screen. buttonCTFFile_Click later hides that screen when the
                        // flag shows a change.
                        hostedProcess.ImportInfoEntity.ImportFileAttribute.ClearChangeFlag();
                    }
                    catch (FileNotFoundException)
                    {
                        // A FileNotFoundException here is reported as a missing XSL file, both in
                        // a dialog and in the status bar.
                        MessageBox.Show(MSGXSLNOTFOUND, MSGFILENOTFOUND, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Cache.StatusMessage(MSGXSLNOTFOUND, UserMessageEventEnum.Error);
                        this.Cursor = pretransformationCursor;
                        return;
                    }
                }
                else //not(validated)
                {
                    groupBoxExceptionLog.Visible = false;
                    groupBoxMatch.Visible = false;
                    groupBoxEditOnRoll.Visible = false;
                }
                Cursor = pretransformationCursor;
                // Reached after a successful transform or a failed validation, and screenAction
                // returns to Start. The FileNotFoundException path returns earlier and leaves
                // screenAction as it was.
                this.screenAction = CTFEnumScreenAction.Start;

            }
            else
            {
                // PERFORM THE CLASSIC CTF CODE
                if (isValidated)
                {
                    try
                    {
                        try
                        {
                            // Any exception from the classic transformation is caught here and
                            // shown as an invalid XML file. The outer FileNotFoundException
                            // handler therefore only sees failures from the logging and grid steps
                            // that follow.
                            transformClassicCTFFile();
                        }
                        catch (Exception ex)
                        {
                            Cache.StatusMessage("Invalid XML file error: " + ex.Message, UserMessageEventEnum.Error);
                            this.Cursor = pretransformationCursor;
                            return;
                        }

                        // create a record in the import log before updating importlogdetail so the correct id
                        // is linked to importlogdetail
                        hostedProcess.InsertImportLogEntry();

                        //7.170.1.1 AS 22440 Import fails on CTF Sub-Code PupRULN changes
                        bindExceptionTextBoxToAttributes();
                        // populateExceptionGrid runs after the log entry is written and the count
                        // boxes are bound to ImportLogDetailEntity.
                        populateExceptionGrid();
                        // The classic path skips validateMandataryFields, so no admission type may be
                        // selected here.
                        if (comboBoxAdmissionType.SelectedItem != null && ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "On-Roll")
                        {
                            // With On-Roll placement, the enrollment grid is shown and filled,
                            // then its entities' change flags are cleared so the loaded rows start
                            // with no pending changes. LinkBar.Configure runs after each
                            // visibility change.
                            groupBoxEditOnRoll.Visible = true;
                            this.LinkBar.Configure();
                            populateEnrollmentGrid();
                            hostedProcess.EnrollmentsEntitys.ClearChangeFlags();
                        }
                        else
                        {
                            groupBoxEditOnRoll.Visible = false;
                            this.LinkBar.Configure();
                        }

                        // Both branches end on the exception log group box.
                        LinkBar.NavigateTo(groupBoxExceptionLog);
                    }
                    catch (FileNotFoundException)
                    {
                        MessageBox.Show(MSGXSLNOTFOUND, MSGFILENOTFOUND, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Cache.StatusMessage(MSGXSLNOTFOUND, UserMessageEventEnum.Error);
                        this.Cursor = pretransformationCursor;
                        return;
                    }
                }
                Cursor = pretransformationCursor;
            }
        }

        //7.170.1.1 AS 22440 Import fails on CTF Sub-Code PupRULN changes
        private void bindExceptionTextBoxToAttributes()
        {
            // Binds the new, total and processed pupil count boxes to the current
            // ImportLogDetailEntity. The classic path calls this after InsertImportLogEntry.
            textBoxNewPupil.Attribute = hostedProcess.ImportLogDetailEntity.NewPupilAttribute;
            textBoxPupilinFile.Attribute = hostedProcess.ImportLogDetailEntity.TotalPupilAttribute;
            textBoxPupilProcessed.Attribute = hostedProcess.ImportLogDetailEntity.ProcessedPupilAttribute;
        }

        /// <summary>
        /// Lets the user pick a CTF file, with a filter that depends on the selected type code; the
        /// chosen path then decides which options and import buttons are enabled. The dialog's
        /// result is not checked: whatever FileName holds afterwards is passed to validImportFile,
        /// which decides which branch runs.
        /// </summary>
        private void buttonCTFFile_Click(object sender, System.EventArgs e)
        {
            openFileDialogCTFFile.InitialDirectory = hostedProcess.ImportInfoEntity.ImportFolder;
            openFileDialogCTFFile.Title = FILEDIALOGTITLE;

            // Each of these type codes gets its own filter; every other code, including GEN and
            // PupAdd, gets openFilter.
            if (ctfelectedTypeCode == "PupRULN")
            {
                openFileDialogCTFFile.Filter = openpartialFilterULN;
            }
            else if (ctfelectedTypeCode == "EXR")
            {
                openFileDialogCTFFile.Filter = openpartialFilterEXR;
            }
            else if (ctfelectedTypeCode == "PupKS1")
            {
                openFileDialogCTFFile.Filter = openpartialFilterKS1;
            }
            else if (ctfelectedTypeCode == "PupKS2")
            {
                openFileDialogCTFFile.Filter = openpartialFilterKS2;
            }
            else if (ctfelectedTypeCode == "PupKS3")
            {
                openFileDialogCTFFile.Filter = openpartialFilterKS3;
            }
            else if (ctfelectedTypeCode == "PupPHO")
            {
                openFileDialogCTFFile.Filter = openpartialFilterPHO;
            }
            else if (ctfelectedTypeCode == "PupFSP")
            {
                openFileDialogCTFFile.Filter = openpartialFilterFSP;
            }
            else if (ctfelectedTypeCode == "PupWNT")
            {
                openFileDialogCTFFile.Filter = openpartialFilterWNT;
            }
            else
            {
                //if cTFElected is anything except above specific types then Normal filter
                openFileDialogCTFFile.Filter = openFilter;
            }

            openFileDialogCTFFile.ShowReadOnly = true;
            openFileDialogCTFFile.ShowDialog();
            string tempfile = openFileDialogCTFFile.FileName;

            if (validImportFile(tempfile))
            {
                // The type code is handed to the hosted process only once the file is valid, and
                // the path box takes the read-only colour.
                hostedProcess.CTFSelectedType = ctfelectedTypeCode;

                textBoxFileLocation.Text = tempfile;

                sourceFile = tempfile;
                textBoxFileLocation.BackColor = UserInterfaceConfiguration.ReadOnlyBackgroundColour;
                Cache.StatusMessage(EMPTYSTRING, UserMessageEventEnum.Message);

                // This is a fix for the CTF import problem for FSP COde. Basically it enables all parts of validation by calling this statement
                if (ctfelectedTypeCode == "GEN" && tempfile.Substring(tempfile.LastIndexOf(Path.DirectorySeparatorChar) + 1).Substring(8, 3) == fileType_for_FSP)
                {
                    // Applies to a GEN file whose name, after the last directory separator, has
                    // the FSP file type at zero-based characters 8 to 10. Placement options are
                    // disabled and import is enabled with no mandatory-field check. Example: for
                    // "C:\in\ABCDEFGHXYZ.xml" the part compared is "XYZ". This branch returns
                    // before the change-flag check at the end.
                    groupBoxContainers.Enabled = false;
                    comboBoxAdmissionType.Enabled = false;
                    enableDisableImportControls(true);
                    return;
                }
                else
                {

                    // GEN re-enables the placement controls, which the FSP branch may have
                    // disabled, before validation.
                    if (ctfelectedTypeCode == "GEN")
                    {
                        groupBoxContainers.Enabled = true;
                        comboBoxAdmissionType.Enabled = true;
                    }
                    
                        // A failed check hides the matching group box and returns, skipping the
                        // change-flag check at the end; validateMandataryFields has already
                        // disabled the import buttons.
                        if (!validateMandataryFields())
                        {
                            groupBoxMatch.Visible = false;
                            return;
                        }
                        // A GEN or PupAdd file enables import only with On-Roll, or with
                        // Pre-Admission and a selected pre-admission record.
                        if ((maintainedListViewPreAdmission.SelectedItems.Count > 0 && comboBoxAdmissionType.SelectedItem != null && ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "Pre-Admission")
                            || (comboBoxAdmissionType.SelectedItem != null && ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "On-Roll")
                            || ctfelectedTypeCode == "PupExt" || ctfelectedTypeCode == "PupRULN"
                            || ctfelectedTypeCode == "PupKS1" || ctfelectedTypeCode == "PupKS2" || ctfelectedTypeCode == "PupKS3"
                            || ctfelectedTypeCode == "PupPHO" || ctfelectedTypeCode == "PupFSP" || ctfelectedTypeCode == "PupWNT" || ctfelectedTypeCode == "EXR")
                        {
                            // The descriptor is shown and the buttons enabled only when a
                            // condition holds; otherwise the buttons keep the state they had.
                            setDataDescriptorControl(tempfile);
                            enableDisableImportControls(true);
                        }
                    }


                // 22408 Matching screen refresh on file change
                if (hostedProcess.ImportInfoEntity.ImportFileAttribute.Changed())
                {
                    // The matching screen was built for the file that was active when Proceed last
                    // cleared the change flag, so it is hidden when the file attribute reports a
                    // change.
                    groupBoxMatch.Visible = false;
                } 
            }
            else
            {
                // An invalid path clears the data descriptor and is shown in the invalid colour.
                // m_MSGXMLNOTFORSCHOOLNEW is shown when it holds text; otherwise the generic
                // invalid-file message appears.
                setDataDescriptorControl(string.Empty);
                textBoxFileLocation.Text = tempfile;
                textBoxFileLocation.BackColor = UserInterfaceConfiguration.InvalidColour;
                //AS 21838 Import in CTF code PupAdd fails if source and dest school areo diferent
                if (m_MSGXMLNOTFORSCHOOLNEW != "")
                {
                    Cache.StatusMessage(m_MSGXMLNOTFORSCHOOLNEW, UserMessageEventEnum.Error);
                }
                else
                {
                    Cache.StatusMessage(errInvalidFile, UserMessageEventEnum.Error);
                }

                enableDisableImportControls(false);
            }
        }

        /// <summary>
        /// Re-checks the typed path on each key release. Unlike buttonCTFFile_Click, it requires a
        /// placement choice for every type code, not just GEN and PupAdd. When all checks pass and
        /// an enabling condition holds, the import buttons are enabled and the descriptor shown.
        /// Otherwise the buttons are disabled, the matching box is hidden and the descriptor is
        /// cleared.
        /// </summary>
        private void textBoxFileLocation_KeyUp(object sender, KeyEventArgs e)
        {
            //Check to see if file is valid to import
            if (hostedProcess.ImportInfoEntity.ImportFileAttribute.Valid() && comboBoxAdmissionType.SelectedItem != null && validImportFile(hostedProcess.ImportInfoEntity.ImportFileAttribute.Value))
            {
                if ((maintainedListViewPreAdmission.SelectedItems.Count > 0 && ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "Pre-Admission")
                    || ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "On-Roll"
                    || ctfelectedTypeCode == "PupExt" || ctfelectedTypeCode == "PupRULN" || ctfelectedTypeCode == "PupKS1" || ctfelectedTypeCode == "PupKS2"
                    || ctfelectedTypeCode == "PupKS3" || ctfelectedTypeCode == "PupPHO" || ctfelectedTypeCode == "PupFSP" || ctfelectedTypeCode == "PupWNT" || ctfelectedTypeCode == "EXR")
                {
                    enableDisableImportControls(true);
                    setDataDescriptorControl(hostedProcess.ImportInfoEntity.ImportFileAttribute.Value);
                    return;
                }
            }
            
            //if something is wrong, import disabled
            enableDisableImportControls(false);
            groupBoxMatch.Visible = false;
            setDataDescriptorControl(string.Empty);
        }

        /// <summary>
        /// Asks the import info entity for the data descriptor of the named file and shows it;
        /// callers pass string.Empty on the invalid and failed paths. The box's visibility follows
        /// the entity's DataDescriptorAttribute each time.
        /// </summary>
        private void setDataDescriptorControl(string ctfFileName)
        {
            textBoxDataDescriptor.Text = hostedProcess.ImportInfoEntity.DataDescriptorFromImportFile(ctfFileName);
            this.textBoxDataDescriptor.Visible = this.hostedProcess.ImportInfoEntity.DataDescriptorAttribute.Visible;
        }

        /// <summary>
        /// Switches the screen between On-Roll and Pre-Admission placement. On-Roll makes the
        /// effective date visible and required and locks the pre-admission list; Pre-Admission does
        /// the reverse. Each branch returns with the import buttons enabled only when its checks
        /// pass, and every other path falls to the end and disables them.
        /// </summary>
        private void comboBoxAdmissionType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxAdmissionType.SelectedItem != null && ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "On-Roll")
            {
                hostedProcess.ImportInfoEntity.IsCTFOnRoll = true;
                labelEffectiveDate.Visible = true;
                textBoxEffectiveDate.Visible = true;
                textBoxEffectiveDate.Attribute.Required = true;
                maintainedListViewPreAdmission.Enabled = false;
                maintainedListViewPreAdmission.listViewMaintained.BackColor = Color.LightGray;
                if (validImportFile(hostedProcess.ImportInfoEntity.ImportFileAttribute.Value))
                {
                    enableDisableImportControls(true);

                    //22229 Matching screen updated incorrectly when Place new pupils in field is changed
                    //Update the matching UI screen if it is visible.
                    if (groupBoxMatch.Visible)
                    {
                        // A visible matching screen is refreshed only when its data was built for
                        // the other placement, here when it was not an on-roll import. The
                        // Pre-Admission branch below does the mirror check.
                        if (cTFPupilMathchingUserControl.DataSource.IsOnRollImport == false)
                        {
                            cTFPupilMathchingUserControl.VisualRefresh(true);
                        }
                    }

                    // 20974 AS Status bar message not displayed for Pre-Admission (reset the value that was previously set - now the code is in a check)
                    Cache.StatusMessage(string.Empty, UserMessageEventEnum.Warning);

                    return;
                }
            }
            else if (comboBoxAdmissionType.SelectedItem != null && ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "Pre-Admission")
            {
                hostedProcess.ImportInfoEntity.IsCTFOnRoll = false;
                labelEffectiveDate.Visible = false;
                textBoxEffectiveDate.Visible = false;
                textBoxEffectiveDate.Attribute.Required = false;
                maintainedListViewPreAdmission.Enabled = true;
                maintainedListViewPreAdmission.listViewMaintained.BackColor = Color.White;
                // Select first record in the list (otherwise validation will fail)
                if (maintainedListViewPreAdmission.Items.Count > 0)
                {
                    // Selecting the first item satisfies the Pre-Admission condition in
                    // buttonCTFFile_Click and textBoxFileLocation_KeyUp, which need a selected
                    // row. With an empty list, the method falls through and disables import.
                    maintainedListViewPreAdmission.Items[0].Selected = true;
                    maintainedListViewPreAdmission.Focus();
                    // The effective date is hidden at this point, so validateMandataryFields
                    // checks only the placement combo.
                    if (validateMandataryFields() && validImportFile(hostedProcess.ImportInfoEntity.ImportFileAttribute.Value))
                    {
                        enableDisableImportControls(true);

                        //Update the matching UI screen if it is visible.
                        if (groupBoxMatch.Visible)
                        {
                            if (cTFPupilMathchingUserControl.DataSource.IsOnRollImport)
                            {
                                cTFPupilMathchingUserControl.VisualRefresh(false);
                            }
                        }

                        // 20974 AS Status bar message not displayed for Pre-Admission (reset the value that was previously set - now the code is in a check)
                        Cache.StatusMessage(string.Empty, UserMessageEventEnum.Warning);

                        return;
                    }
                }
            }
            else
            {
                // Any other selection, including none, locks the pre-admission list; the effective
                // date fields keep their last state.
                maintainedListViewPreAdmission.Enabled = false;
            }
            // Reached when no branch returned: an invalid file, an empty pre-admission list, a
            // failed check or an unrecognised choice.
            enableDisableImportControls(false);
        }

        /// <summary>
        /// The exception list's toolbar reuses its Add button to save exceptions and its Edit
        /// button to print them; other buttons do nothing here.
        /// </summary>
        private void ToolBarException_Click(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {

            if (e.Button == maintainedListViewException.toolBarButtonAdd)
            {
                //Save exceptions on disk
                saveExceptions();
            }
            else
            {
                if (e.Button == maintainedListViewException.toolBarButtonEdit)
                {
                    // 21766 Import exceptions Report
                    printExceptions();
                }
            }

        }
    }
}
