/*
 * Handles the import stage of a CTF file screen: checking an import file's name against the
 * selected type and this school, running the hostedProcess save steps that the ImportInfoEntity
 * flags and the regions allow, and then showing the exception log and enrollment grid.
 * buttonImport_Click is the main path: it validates fields, asks for confirmation, checks for
 * duplicates, calls transformCTFFile, writes the import log entry, fills the exception grid, fills
 * the enrollment grid for On-Roll admissions, and lays out the group boxes again. The exception
 * log can be saved or printed as fixed-width text built with CTFFileFormat, headed by the security
 * message read from CTFConfiguration. The methods share fields of the partial class such as
 * ctfelectedTypeCode, region, sourceRegion, cTFVersion, fileType and screenAction, which they read
 * and in places set.
 */
using System;
using System.IO;
using SYMETRO.Entities;
using System.Windows.Forms;
using System.ComponentModel;
using SYMETRO.UserInterfaces;
using SYMETRO.Processes;
using System.Xml.XPath;
using System.Xml.Xsl;
using DialogResult = System.Windows.Forms.DialogResult;
using System.Collections;

namespace SYMETRO.UserInterfaces
{
    public partial class CTFImportDetail : BasicDetailControl
    {
        /// <summary>
        /// Runs the save steps for one import, chosen by ctfelectedTypeCode, the regions and the
        /// ImportInfoEntity flags. It uses two independent blocks: the first handles the six Pup
        /// assessment types, and the second handles every type outside that set and PupRULN. A
        /// PupRULN import therefore saves nothing here. Each step is framed by an importing and an
        /// imported status message.
        /// </summary>
        private void importAsPerSelectedCTFType(string onRoll, XPathDocument doc, XslCompiledTransform xslt)
        {
            // For the six Pup types only stage assessments can be saved, and only when the file's
            // region matches this installation's region and the StageAssessments flag is set.
            if (ctfelectedTypeCode == "PupKS1" ||
              ctfelectedTypeCode == "PupKS2" || ctfelectedTypeCode == "PupKS3" || ctfelectedTypeCode == "PupPHO" ||
                ctfelectedTypeCode == "PupWNT" || ctfelectedTypeCode == "PupFSP")
            {
                if ((region == sourceRegion) && (hostedProcess.ImportInfoEntity.StageAssessments == true))
                {
                    Cache.StatusMessage(MSGIMPORTINGASSESS);
                    hostedProcess.SaveStudentAssessment(doc, xslt, sourceSchoolLEA, headerValidationAcademicYear);
                    Cache.StatusMessage(MSGIMPORTEDASSESS);
                }
            }
            // Every type code outside PupRULN and the six Pup types reaches this block, including
            // EXR, GEN, PupAdd and PupExt.
            if (ctfelectedTypeCode != "PupRULN" &&
                ctfelectedTypeCode != "PupKS1" &&
                ctfelectedTypeCode != "PupKS2" && ctfelectedTypeCode != "PupKS3" && ctfelectedTypeCode != "PupPHO" &&
                ctfelectedTypeCode != "PupWNT" && ctfelectedTypeCode != "PupFSP")
            {
                // The feeder school is added before anything else and whatever the regions are, so
                // it is recorded even when no data group is imported.
                hostedProcess.AddFeederSchool(sourceSchoolLEA, sourceSchoolNumber, sourceSchoolName,sourcedenino);
                // Stays empty unless a basic detail group is imported, and it is reused in the
                // success message.
                string strMessage = "";
                // When the regions match, each data group is saved in a fixed order: attendance,
                // SEN history, school history, assessments, contacts, the basic detail group, then
                // exam results. Each group is gated by its own flag.
                if (region == sourceRegion)
                {
                    if (hostedProcess.ImportInfoEntity.Attendance == true)
                    {
                        Cache.StatusMessage(MSGIMPORTINGATTEDANCE);
                        hostedProcess.SaveStudentAttendance(doc, xslt);
                        Cache.StatusMessage(MSGIMPORTEDATTENDANCE);
                    }
                    if (hostedProcess.ImportInfoEntity.SenHistory == true)
                    {
                        Cache.StatusMessage(MSGIMPORTINGSENHISTORY);
                        hostedProcess.SaveStudentSENHistory(doc, xslt, m_SourceRegionCode, region);
                        Cache.StatusMessage(MSGIMPORTEDSENHISTORY);
                    }
                    if (hostedProcess.ImportInfoEntity.SchoolHistory == true)
                    {
                        Cache.StatusMessage(MSGIMPORTINGSCHOOL);
                        hostedProcess.SaveStudentSchoolHistory(onRoll, preAdmissionGroupId, doc, xslt);
                        Cache.StatusMessage(MSGIMPORTEDSCHOOL);
                    }
                    if (hostedProcess.ImportInfoEntity.StageAssessments == true)
                    {
                        Cache.StatusMessage(MSGIMPORTINGASSESS);
                        hostedProcess.SaveStudentAssessment(doc, xslt, sourceSchoolLEA, headerValidationAcademicYear);
                        Cache.StatusMessage(MSGIMPORTEDASSESS);
                    }
                    if (hostedProcess.ImportInfoEntity.Contacts == true)
                    {
                        Cache.StatusMessage(MSGIMPORTINGCONTACTS);

                        // Contacts are saved with the ForVersion5 method when the file version
                        // equals either PreviousVersion or CurrentVersion. Any other version uses
                        // the plain SaveStudentContact.
                        if (cTFVersion == hostedProcess.ImportInfoEntity.PreviousVersion 
                            || cTFVersion == hostedProcess.ImportInfoEntity.CurrentVersion 
                            )
                        {
                            hostedProcess.SaveStudentContactForVersion5(onRoll, doc, xslt);
                        }
                        else
                        {
                            hostedProcess.SaveStudentContact(onRoll, doc, xslt);
                        }
                        Cache.StatusMessage(MSGIMPORTEDCONTACTS);
                    }
                                     
                    // Ensure that Importing at least one item from Basic Detail Group.
                    if (hostedProcess.ImportInfoEntity.BasicDetails == true
                        ||
                        hostedProcess.ImportInfoEntity.StudentAddress == true
                        ||
                        hostedProcess.ImportInfoEntity.LookedAfter == true
                        ||
                        hostedProcess.ImportInfoEntity.WelshDetails == true
                        ||
                        hostedProcess.ImportInfoEntity.FSMHistory == true)
                    {
                        // Lists the chosen groups for the status bar. For example, with
                        // BasicDetails and FSMHistory set, this gives "Importing Basic Details,
                        // FSM History...".
                        strMessage = generateMessageString();
                        Cache.StatusMessage("Importing " + strMessage + "...");

                        // A file from WALES imported into an ENG installation still goes through
                        // the basic detail save below. The status bar is cleared and
                        // MSGNOTIMPORTNAWDETAILS is shown first.
                        if ((m_SourceRegionCode == "WALES") && (region == "ENG"))
                        {
                            Cache.StatusMessage("");
                            Cache.StatusMessage(MSGNOTIMPORTNAWDETAILS);
                        }

                        // Same version rule as for contacts. Only the ForVersion5 call receives
                        // the source and destination regions.
                        if (cTFVersion == hostedProcess.ImportInfoEntity.PreviousVersion ||
                            cTFVersion == hostedProcess.ImportInfoEntity.CurrentVersion)
                        {
                            hostedProcess.SaveStudentBasicDetailsForVersion5(onRoll, doc, xslt, m_SourceRegionCode,
                                                                             region);
                        }
                        else
                        {
                            hostedProcess.SaveStudentBasicDetails(onRoll, doc, xslt);
                        }
                        // For N_IRELAND the success message is not shown, so the last status text
                        // stays the importing message or MSGNOTIMPORTNAWDETAILS.
                        if (region != N_IRELAND)
                        {
                            Cache.StatusMessage(strMessage + "imported successfully.");
                        }
                    }
                    // EXR always imports exam results. GEN, PupAdd and PupExt import them only
                    // when the external exam results checkbox is both checked and visible.
                    if (ctfelectedTypeCode == "EXR" ||
                      ((ctfelectedTypeCode == "GEN" || 
                      ctfelectedTypeCode == "PupAdd" ||
                         ctfelectedTypeCode == "PupExt") &&
                          (checkBoxExternalExamResults.Checked)
                          && checkBoxExternalExamResults.Visible))
                    {
                        Cache.StatusMessage(MSGIMPORTINGEXR);
                        // Exam results are saved only for the previous or current CTF version. For
                        // any other version only the two status messages appear.
                        if ((cTFVersion == hostedProcess.ImportInfoEntity.PreviousVersion ||
                            cTFVersion == hostedProcess.ImportInfoEntity.CurrentVersion))
                        {
                            hostedProcess.SaveStudentExamResultForVersion5(onRoll, doc, xslt);
                        }
                        Cache.StatusMessage(MSGIMPORTEDEXR);
                        // Ends the method after the exam result step.
                        return;
                    }
                }
                else
                {
                    // Ensure that Importing at least one item from Basic Detail Group.
                    if (hostedProcess.ImportInfoEntity.BasicDetails == true)
                    {
                        // With differing regions only the BasicDetails flag counts, and the
                        // ForVersion5 save is used whatever cTFVersion is. Here
                        // generateMessageString can yield only "Basic Details".
                        strMessage = generateMessageString();
                        Cache.StatusMessage("Importing " + strMessage + "...");
                        hostedProcess.SaveStudentBasicDetailsForVersion5(onRoll, doc, xslt, m_SourceRegionCode, region);
                    }

                    // Shown whether or not BasicDetails was set. When it was not, strMessage is
                    // still empty and the text is just "imported successfully.".
                    Cache.StatusMessage(strMessage + "imported successfully.");
                }
            }
        }

        /// <summary>
        /// Passes the matching control's navigation request on through this control's own
        /// NavigateToBrowsers event, keeping the original sender. If there are no subscribers,
        /// nothing happens.
        /// </summary>
        private void cTFPupilMathchingUserControl_NavigateToBrowsers(object sender, EventArgs e)
        {
            NavigateToBrowsers?.Invoke(sender, new EventArgs());
        }

        /// <summary>
        /// Builds a comma-separated list of the basic detail groups selected for import. The fixed
        /// order is Basic Details, Looked after Details, Welsh Details, Address Details, FSM
        /// History. isFirst decides whether a ", " separator goes before each name.
        /// </summary>
        private string generateMessageString()
        {
            string strMessage = EMPTYSTRING;
            bool isFirst = true;

            if (hostedProcess.ImportInfoEntity.BasicDetails == true)
            {
                strMessage = strMessage + "Basic Details";
                isFirst = false;
            }
            // Apart from Basic Details, every group is listed only when the file's region equals
            // this installation's region.
            if (region == sourceRegion)//ctf region
            {
                if (hostedProcess.ImportInfoEntity.LookedAfter == true)
                {
                    if (isFirst)
                    {
                        strMessage = strMessage + "Looked after Details";
                        isFirst = false;
                    }
                    else
                    {
                        strMessage = strMessage + ", Looked after Details";
                    }
                }

                // Welsh Details is listed only when both the source region code and this region
                // are WALES. For example, with only WelshDetails set and an ENG region, the method
                // returns an empty string.
                if ((((hostedProcess.ImportInfoEntity.WelshDetails == true)) &&
                    m_SourceRegionCode == "WALES" && region == "WALES"))
                {
                    if (isFirst)
                    {
                        strMessage = strMessage + "Welsh Details";
                        isFirst = false;
                    }
                    else
                    {
                        strMessage = strMessage + ", Welsh Details";
                    }
                }

                if (hostedProcess.ImportInfoEntity.StudentAddress == true)
                {
                    if (isFirst)
                    {
                        strMessage = strMessage + "Address Details";
                        isFirst = false;
                    }
                    else
                    {
                        strMessage = strMessage + ", Address Details";
                    }
                }

                if (hostedProcess.ImportInfoEntity.FSMHistory == true)
                {
                    if (isFirst)
                    {
                        strMessage = strMessage + "FSM History";
                        isFirst = false;
                    }
                    else
                    {
                        strMessage = strMessage + ", FSM History";
                    }
                }
            }

            return strMessage;
        }

        /// <summary>
        /// Reloads the exception log from hostedProcess into the list view. Each row keeps its
        /// CTFException in Tag so later handlers can reach the entity behind a selected row.
        /// </summary>
        private void populateExceptionGrid()
        {
            // The collection is emptied before GetExceptionLog runs, and the list view is then
            // rebuilt only from what the collection holds afterwards.
            hostedProcess.ExceptionsEntitys.Clear();
            hostedProcess.GetExceptionLog();

            maintainedListViewException.Items.Clear();
            foreach (CTFException exException in hostedProcess.ExceptionsEntitys)
            {
                // Columns are UPN, surname, forename, gender, DOB and comments. A DOB whose short
                // date text equals either placeholder string is shown blank. The comparison uses
                // ToShortDateString, so it follows the current culture's short date pattern.
                String[] subItems = { exException.UPN, exException.Surname, exException.Forename, exException.Gender,
                                    ((exException.DOB.ToShortDateString() == "01/01/1900" ||  exException.DOB.ToShortDateString() == "01/01/0001")) ? "" : exException.DOB.ToShortDateString(),exException.Comments};
                ListViewItem item = new ListViewItem(subItems);
                item.Tag = exException;
                maintainedListViewException.Items.Add(item);
            }

            // The new and edit buttons are enabled only when at least one exception was loaded.
            if (hostedProcess.ExceptionsEntitys.Count > 0)
            {
                maintainedListViewException.NewItemButton.Enabled = true;
                maintainedListViewException.EditItemButton.Enabled = true;
            }
            else
            {
                maintainedListViewException.NewItemButton.Enabled = false;
                maintainedListViewException.EditItemButton.Enabled = false;
            }
        }

        /// <summary>
        /// Loads enrollment details and binds them to the enrollment grid. BeginUpdate and
        /// EndUpdate batch the changes so the grid redraws once at the end.
        /// </summary>
        private void populateEnrollmentGrid()
        {
            hostedProcess.GetEnrollmentDetails();
            gridControlEnrollmentStatus.BeginUpdate();

            gridControlEnrollmentStatus.Editor.Mode = PopulateMode.Full;
            gridControlEnrollmentStatus.Attribute = hostedProcess.EnrollmentsEntitys;
            // The column setup below runs only when the collection exists, has at least one row,
            // and the grid has generated columns. Otherwise the empty grid binding is used.
            if ((hostedProcess.EnrollmentsEntitys != null) && (hostedProcess.EnrollmentsEntitys.Value.Count > 0) && (gridControlEnrollmentStatus.gridViewMain.Columns.Count > 0))
            {

                // Each of columns 0 to 5 gets CanDragged as its whole option set, which replaces
                // whatever options it had. Indexing up to column 6 needs the grid to have at least
                // seven columns.
                gridControlEnrollmentStatus.gridViewMain.Columns[0].Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanDragged;
                gridControlEnrollmentStatus.gridViewMain.Columns[1].Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanDragged;
                gridControlEnrollmentStatus.gridViewMain.Columns[2].Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanDragged;
                gridControlEnrollmentStatus.gridViewMain.Columns[3].Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanDragged;
                gridControlEnrollmentStatus.gridViewMain.Columns[4].Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanDragged;
                gridControlEnrollmentStatus.gridViewMain.Columns[5].Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanDragged;

                // Column 6 holds the enrollment status editor.
                DevExpress.XtraGrid.Columns.GridColumn enrollmentstatuscol = gridControlEnrollmentStatus.gridViewMain.Columns[6];

                if (enrollmentstatuscol != null && enrollmentstatuscol.ColumnEdit != null && enrollmentstatuscol.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
                {
                    DevExpress.XtraEditors.Repository.RepositoryItemComboBox repcbx = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)enrollmentstatuscol.ColumnEdit;
                    if (repcbx != null)
                    {

                        // Only the first combo item with a null Value is removed. It is removed
                        // after the loop ends, because changing the Items collection while foreach
                        // is enumerating it would throw.
                        DevExpress.XtraEditors.Controls.ComboBoxItem removeItem = null;
                        foreach (DevExpress.XtraEditors.Controls.ComboBoxItem cbi in repcbx.Properties.Items)
                        {
                            if (cbi.Value == null) { removeItem = cbi; break; }
                        }
                        if (removeItem != null) repcbx.Properties.Items.Remove(removeItem);
                    }

                }

                
            }
            else 
            {
                bindEmptyEnrollmentGrid();
            }

            gridControlEnrollmentStatus.EndUpdate();
            gridControlEnrollmentStatus.Refresh();

        }

        /// <summary>
        /// Reads the security message from a newly populated CTFConfiguration into
        /// wrtSecurityMessageHdr. saveExceptions and printExceptions both call it before writing,
        /// so each output uses the setting as it is at that moment.
        /// </summary>
        private void setSecurityMessage()
        {
            SYMETRO.Processes.CTFConfiguration objConfig = new SYMETRO.Processes.CTFConfiguration();
            objConfig.Populate();

            wrtSecurityMessageHdr = objConfig.ConfigurationSettingEntity.SecurityMessage;
        }


        /// <summary>
        /// Writes the exception log to a text file the user chooses, as fixed-width columns through
        /// CTFFileFormat. If the dialog is not confirmed with OK, nothing is written.
        /// </summary>
        private void saveExceptions()
        {
            saveFileDialogCTFException.Title = SAVEDIALOGTITLE;
            saveFileDialogCTFException.Filter = SAVEFILTER;

            setSecurityMessage();

            if (saveFileDialogCTFException.ShowDialog() == DialogResult.OK)
            {
                int i = 1;

                CTFFileFormat expFormat = new CTFFileFormat();
                // The header text is assigned only when CreateColumns(6) returns false. In either
                // case the header line is written to the file later.
                if (!expFormat.CreateColumns(6))
                {
                    expFormat.Header = hdrExceptionLog + "\r\n" +
                                       "Import File: " + hostedProcess.ImportLogDetailEntity.ImportFileName + "\r\n";
                }
                expFormat.Footer = "\r\n\r\n";

                // Six columns are set up with widths 3, 15, 35, 6, 10 and 120, joined by the
                // three-space delimiter. Name and Error Description wrap, and NoOfColumns is
                // incremented once per configured column.
                expFormat[0].ColumnName2 = "No.";
                expFormat[0].MaxLength = 3;
                expFormat[0].Length = 3;
                expFormat[0].Alignment = Column.AlignmentTypeEnum.Right;
                expFormat[0].DataType = Column.ColumnDataTypeEnum.Text;
                expFormat.NoOfColumns++;

                expFormat[1].ColumnName2 = "UPN";
                expFormat[1].MaxLength = 15;
                expFormat[1].Length = 15;
                expFormat[1].Alignment = Column.AlignmentTypeEnum.Left;
                expFormat[1].DataType = Column.ColumnDataTypeEnum.Text;
                expFormat.NoOfColumns++;

                expFormat[2].ColumnName2 = "Name";
                expFormat[2].MaxLength = 35;
                expFormat[2].Length = 35;
                expFormat[2].Alignment = Column.AlignmentTypeEnum.Left;
                expFormat[2].DataType = Column.ColumnDataTypeEnum.Text;
                expFormat[2].WrapText = true;
                expFormat.NoOfColumns++;

                expFormat[3].ColumnName2 = "Gender";
                expFormat[3].MaxLength = 6;
                expFormat[3].Length = 6;
                expFormat[3].Alignment = Column.AlignmentTypeEnum.Left;
                expFormat[3].DataType = Column.ColumnDataTypeEnum.Text;
                expFormat[3].WrapText = false;
                expFormat.NoOfColumns++;

                expFormat[4].ColumnName2 = "DOB";
                expFormat[4].MaxLength = 10;
                expFormat[4].Length = 10;
                expFormat[4].Alignment = Column.AlignmentTypeEnum.Left;
                expFormat[4].DataType = Column.ColumnDataTypeEnum.Text;
                expFormat[4].WrapText = false;
                expFormat.NoOfColumns++;

                expFormat[5].ColumnName2 = "Error Description";
                expFormat[5].MaxLength = 120;
                expFormat[5].Length = 120;
                expFormat[5].Alignment = Column.AlignmentTypeEnum.Right;
                expFormat[5].DataType = Column.ColumnDataTypeEnum.Text;
                expFormat[5].WrapText = true;
                expFormat.NoOfColumns++;

                expFormat.DeLimiter = "   ";

                // Line order in the file: writeHeaderLine, the security message, a blank line, the
                // import file name, a blank line, the format header, the column headings, then one
                // numbered row per exception.
                StreamWriter writeToTextFile = File.CreateText(saveFileDialogCTFException.FileName);
                try
                {
                    writeToTextFile.WriteLine(writeHeaderLine);
                    writeToTextFile.WriteLine(wrtSecurityMessageHdr);
                    writeToTextFile.WriteLine("");
                    writeToTextFile.WriteLine("Import File: " + hostedProcess.ImportLogDetailEntity.ImportFileName);
                    writeToTextFile.WriteLine("");
                    writeToTextFile.WriteLine(expFormat.Header);
                    writeToTextFile.WriteLine(expFormat.GetColumnHeaderString());

                    i = 1;
                    // Rows are numbered from 1 in collection order. Unlike the grid, the DOB is
                    // written as formatted, with no blanking of placeholder dates.
                    foreach (CTFException exException in hostedProcess.ExceptionsEntitys)
                    {
                        expFormat[0].ColValue = (i).ToString().Trim();
                        expFormat[1].ColValue = exException.UPN;
                        expFormat[2].ColValue = exException.Surname.ToString().Trim() + ", " + exException.Forename.ToString().Trim();
                        expFormat[3].ColValue = exException.Gender.ToString().Trim();
                        expFormat[4].ColValue = exException.DOB.ToShortDateString().Trim();
                        expFormat[5].ColValue = exException.Comments.ToString().Trim();
                        i++;
                        writeToTextFile.WriteLine(expFormat.GetColumnString());
                    }
                }
                finally
                {
                    // Runs even when a write throws, so the file handle is released before the
                    // exception propagates.
                    writeToTextFile.Close();
                }
            }
        }


        /// <summary>
        /// Prints the exception log in landscape by first writing the same layout as saveExceptions
        /// to a temporary file. Here Gender is 3 wide, DOB is right-aligned, and Error Description
        /// is 60 wide and left-aligned, so the rows fit the printed page.
        /// </summary>
        private void printExceptions()
        {
            int i = 1;

            setSecurityMessage();

            CTFFileFormat expFormat = new CTFFileFormat();
            if (!expFormat.CreateColumns(6))
            {
                expFormat.Header = hdrExceptionLog;
            }
            expFormat.Footer = "\r\n\r\n";

            expFormat[0].ColumnName2 = "No.";
            expFormat[0].MaxLength = 3;
            expFormat[0].Length = 3;
            expFormat[0].Alignment = Column.AlignmentTypeEnum.Right;
            expFormat[0].DataType = Column.ColumnDataTypeEnum.Text;
            expFormat.NoOfColumns++;

            expFormat[1].ColumnName2 = "UPN";
            expFormat[1].MaxLength = 15;
            expFormat[1].Length = 15;
            expFormat[1].Alignment = Column.AlignmentTypeEnum.Left;
            expFormat[1].DataType = Column.ColumnDataTypeEnum.Text;
            expFormat.NoOfColumns++;

            expFormat[2].ColumnName2 = "Name";
            expFormat[2].MaxLength = 35;
            expFormat[2].Length = 35;
            expFormat[2].Alignment = Column.AlignmentTypeEnum.Left;
            expFormat[2].DataType = Column.ColumnDataTypeEnum.Text;
            expFormat[2].WrapText = true;
            expFormat.NoOfColumns++;

            expFormat[3].ColumnName2 = "Gender";
            expFormat[3].MaxLength = 3;
            expFormat[3].Length = 3;
            expFormat[3].Alignment = Column.AlignmentTypeEnum.Left;
            expFormat[3].DataType = Column.ColumnDataTypeEnum.Text;
            expFormat[3].WrapText = false;
            expFormat.NoOfColumns++;

            expFormat[4].ColumnName2 = "DOB";
            expFormat[4].MaxLength = 10;
            expFormat[4].Length = 10;
            expFormat[4].Alignment = Column.AlignmentTypeEnum.Right;
            expFormat[4].DataType = Column.ColumnDataTypeEnum.Text;
            expFormat[4].WrapText = false;
            expFormat.NoOfColumns++;

            expFormat[5].ColumnName2 = "Error Description";
            expFormat[5].MaxLength = 60;
            expFormat[5].Length = 60;
            expFormat[5].Alignment = Column.AlignmentTypeEnum.Left;
            expFormat[5].DataType = Column.ColumnDataTypeEnum.Text;
            expFormat[5].WrapText = true;
            expFormat.NoOfColumns++;

            expFormat.DeLimiter = "   ";


            StreamWriter writeToTextFile;
            // GetTempFileName creates an empty file with a unique name, and CreateText then
            // overwrites it.
            string fileNameTemp = System.IO.Path.GetTempFileName();
            writeToTextFile = File.CreateText(fileNameTemp);
            try
            {
                writeToTextFile.WriteLine(writeHeaderLine);
                writeToTextFile.WriteLine(wrtSecurityMessageHdr);
                writeToTextFile.WriteLine("");
                writeToTextFile.WriteLine("Import File: " + hostedProcess.ImportLogDetailEntity.ImportFileName);
                writeToTextFile.WriteLine("");
                writeToTextFile.WriteLine(expFormat.Header);
                writeToTextFile.WriteLine(expFormat.GetColumnHeaderString());

                i = 1;
                foreach (CTFException exException in hostedProcess.ExceptionsEntitys)
                {
                    expFormat[0].ColValue = (i).ToString().Trim();
                    expFormat[1].ColValue = exException.UPN;
                    expFormat[2].ColValue = exException.Surname.ToString().Trim() + ", " + exException.Forename.ToString().Trim();
                    expFormat[3].ColValue = exException.Gender.ToString().Trim();
                    expFormat[4].ColValue = exException.DOB.ToShortDateString().Trim();
                    expFormat[5].ColValue = exException.Comments.ToString().Trim();
                    i++;
                    writeToTextFile.WriteLine(expFormat.GetColumnString());
                }
            }
            catch
            {
                // If writing fails, the temporary file is closed and deleted before the exception
                // is rethrown, so no file is left behind and nothing is printed.
                writeToTextFile.Close();
                File.Delete(fileNameTemp);
                throw;
            }

            writeToTextFile.Close();

            // A new CTFPrintDocument is created for each print and pointed at the temporary file.
            printDialogCTFException = new CTFPrintDocument();
            printDialogCTFException.Filename = fileNameTemp;
            try
            {
                printDialogCTFException.PrintingDocument(CTFPrintDocument.PrintOrientationEnum.Landscape);
            }
            catch (System.Exception eX)
            {
                // A print failure is not rethrown. The error goes to the status bar with the
                // exception text, a message box shows the plain message, and then the status bar
                // is cleared.
                Cache.StatusMessage(MSGUNABLETOPRINT + eX.Message, UserMessageEventEnum.Error);
                MessageBox.Show(MSGUNABLETOPRINT, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cache.StatusMessage(EMPTYSTRING);
            }
            // The temporary file is deleted whether printing succeeded or failed.
            File.Delete(fileNameTemp);
        }

        /// <summary>
        /// Returns true only when the file name fits the fixed CTF layout and is addressed to this
        /// school. The name needs at least 27 characters. Characters 0 to 2 must be numeric, 3 to 6
        /// must be LLLL or numeric, 8 to 10 must be the type, 20 to 22 must be numeric, and the
        /// destination LEA and school number must match SchoolDetailEntity.
        /// </summary>
        private bool validImportFile(string filename)
        {
            // Only the part after the last directory separator is checked.
            string ctfName = filename.Substring((filename.LastIndexOf(Path.DirectorySeparatorChar) + 1));
                // Sets the expected type code for the selected import type. For PupPHO the type is
                // taken from positions 8 to 10 of the name. If none of those match, fileType keeps
                // its earlier value.
                if (ctfelectedTypeCode == "PupKS1")
                {
                    fileType = this.fileType_for_KS1;
                }
                else
                    if (ctfelectedTypeCode == "EXR")
                    {
                        fileType = this.fileType_for_EXR;
                    }
                    else
                        if (ctfelectedTypeCode == "PupKS2")
                        {
                            fileType = this.fileType_for_KS2;
                        }
                        else
                            if (ctfelectedTypeCode == "PupKS3")
                            {
                                fileType = this.fileType_for_KS3;
                            }
                            else
                                if (ctfelectedTypeCode == "PupPHO")
                                {
                                    // The length check guards Substring(8, 3). A PupPHO name
                                    // shorter than 12 characters leaves fileType unchanged, and
                                    // the 27-character check below then rejects it anyway.
                                    if (ctfName != null && ctfName.Length >= 12)
                                    {
                                        if (ctfName.Substring(8, 3) == "PHO")
                                            fileType = this.fileType1_for_PHO;
                                        else
                                            if (ctfName.Substring(8, 3) == "OTH")
                                                fileType = this.fileType2_for_PHO;
                                            else
                                                if (ctfName.Substring(8, 3) == "CTF")
                                                    fileType = "CTF";
                                    }
                                }
                                else
                                    if (ctfelectedTypeCode == "PupWNT")
                                    {
                                        fileType = this.fileType_for_WNT;
                                    }

            // Cleared on every call, so afterwards it holds text only when the non Northern
            // Ireland destination check below fails.
            m_MSGXMLNOTFORSCHOOLNEW = "";
            bool validFile = true;
            bool returnstat = false;

            if (ctfName.Length < 27)
            {
                return returnstat;
            }

            try
            {
                // The converted value is discarded. Only a FormatException or OverflowException
                // matters, and either one makes the method return false.
                Convert.ToInt32(ctfName.Substring(0, 3));
            }
            catch (FormatException)
            {
                return returnstat;
            }
            catch (OverflowException)
            {
                return returnstat;
            }

            if (!ctfName.Substring(3, 4).Equals("LLLL"))
            {
                try
                {
                    Convert.ToInt32(ctfName.Substring(3, 4));
                }
                catch (FormatException)
                {
                    return returnstat;
                }
                catch (OverflowException)
                {
                    return returnstat;
                }
            }

            // Characters 8 to 10 must equal either fileType, set above, or the constant for the
            // selected type. PupPHO also accepts both PHO constants. Any code not tested here, GEN
            // included, is checked against fileType_for_FSP.
            if (ctfelectedTypeCode == "PupKS1")
            {
                if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType_for_KS1))
                {
                    return returnstat;
                }
            }
            else
            {
                if (ctfelectedTypeCode == "PupRULN")
                {
                    if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType_for_ULN))
                    {
                        return returnstat;
                    }
                }
                else
                if (ctfelectedTypeCode == "EXR")
                {
                    if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType_for_EXR))
                    {
                        return returnstat;
                    }
                }
                else
                {
                    if (ctfelectedTypeCode == "PupKS2")
                    {
                        if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType_for_KS2))
                        {
                            return returnstat;
                        }
                    }
                    else
                    {
                        if (ctfelectedTypeCode == "PupKS3")
                        {
                            if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType_for_KS3))
                            {
                                return returnstat;
                            }
                        }
                        else
                        {
                            if (ctfelectedTypeCode == "PupPHO")
                            {
                                if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType1_for_PHO) && !ctfName.Substring(8, 3).Equals(fileType2_for_PHO))
                                {
                                    return returnstat;
                                }
                            }
                            else
                            {
                                if (ctfelectedTypeCode == "PupWNT")
                                {
                                    if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType_for_WNT))
                                    {
                                        return returnstat;
                                    }
                                }
                                else
                                {
                                    // FSP filename validation
                                    if (!ctfName.Substring(8, 3).Equals(fileType) && !ctfName.Substring(8, 3).Equals(fileType_for_FSP))
                                    {
                                        return returnstat;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            try
            {
                // Characters 20 to 22 must parse as an Int16, or the name is rejected.
                Convert.ToInt16(ctfName.Substring(20, 3));
            }
            catch (FormatException)
            {
                return returnstat;
            }
            catch (OverflowException)
            {
                return returnstat;
            }

            string strDestinationLEA = "";
            string strDestinationPhase = "";
            string strDestinationSchoolNumber = "";

            // Characters 15 to 18 hold the destination school number in both region layouts.
            strDestinationSchoolNumber = ctfName.Substring(15, 4);
            // For N_IRELAND the destination is one LEA digit at position 13 and one phase digit at
            // position 14. Elsewhere it is a three-character LEA at positions 12 to 14.
            if (region == N_IRELAND)
            {
                try
                {
                    // A non-numeric character is reported on the status bar but does not stop the
                    // method. strDestinationLEA then keeps the raw character and goes into the
                    // comparison below.
                    strDestinationLEA = ctfName.Substring(13, 1);
                    strDestinationLEA = Convert.ToInt32(strDestinationLEA).ToString();
                }
                catch (FormatException)
                {
                    Cache.StatusMessage(errInvalidDestinationLEA, UserMessageEventEnum.Error);
                }
                try
                {
                    strDestinationPhase = ctfName.Substring(14, 1);
                    strDestinationPhase = Convert.ToInt32(strDestinationPhase).ToString();
                }
                catch (FormatException)
                {
                    Cache.StatusMessage(errInvalidDestinationPhase, UserMessageEventEnum.Error);
                }

                // LEA, school number and phase must all equal SchoolDetailEntity's values as
                // strings. On a mismatch this branch returns false without setting
                // m_MSGXMLNOTFORSCHOOLNEW.
                if (strDestinationLEA.Equals(hostedProcess.SchoolDetailEntity.LeaNumber.ToString())
                    && strDestinationSchoolNumber.Equals(hostedProcess.SchoolDetailEntity.SchoolNumber.ToString())
                    && strDestinationPhase.Equals(hostedProcess.SchoolDetailEntity.Phasecode.ToString()))
                {
                    returnstat = validFile;
                }

                return returnstat;
            }
            else
            {
                // For example, a name with "123" at positions 12 to 14 and "4567" at 15 to 18
                // passes only if LeaNumber.ToString() is "123" and SchoolNumber.ToString() is
                // "4567".
                strDestinationLEA = ctfName.Substring(12, 3);

                if (strDestinationLEA.Equals(hostedProcess.SchoolDetailEntity.LeaNumber.ToString())
                    && strDestinationSchoolNumber.Equals(hostedProcess.SchoolDetailEntity.SchoolNumber.ToString()))
                {
                    returnstat = validFile;
                }
                else
                {
                    // Kept in a field so that a caller can show why the file was refused, while
                    // the method itself still returns false.
                    m_MSGXMLNOTFORSCHOOLNEW = "This CTF is not meant for this school. Please check the destination LA and school number.";
                }
            }
            return returnstat;
        }


        /// <summary>
        /// A click on the matching control moves the link bar to the matching group box.
        /// </summary>
        private void cTFPupilMathchingUserControl_Click(object sender, EventArgs e)
        {
            LinkBar.NavigateTo(groupBoxMatch);
        }



        /// <summary>
        /// The preview runs only when the mandatory fields validate, and then transforms the file
        /// in Preview mode.
        /// </summary>
        private void buttonPreviewReport_Click(object sender, EventArgs e)
        {
            if (validateMandataryFields() == false)
            {
                return;
            }

            transformCTFFile(CTFEnumScreenAction.Preview);
        }

        /// <summary>
        /// Runs the full import. After validation, the user must confirm a question whose default
        /// button is No, and the import stops if the duplicate check returns 100.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (validateMandataryFields() == false)
            {
                return;
            }
            if (DialogResult.No == MessageBox.Show(MSGADDRESSTIDYANDMERGE,
                                                                    "SYMETRO.Net", MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Question,
                                                                    MessageBoxDefaultButton.Button2))
            {
                return;
            }

            if (hostedProcess.CheckForDuplicateRecords() == 100)

            {
                MessageBox.Show(MSG_DUPLICATE_RECORDS_CHECK, "SYMETRO.Net", MessageBoxButtons.OK);
                return;
            }

            // After the transform the import is logged, then the exception log is shown. Its grid
            // is filled only now, so it reflects this import.
            transformCTFFile(CTFEnumScreenAction.Import);

            hostedProcess.InsertImportLogEntry();
      
            groupBoxExceptionLog.Visible = true;
            populateExceptionGrid();
            // The enrollment editor is shown and filled only when the selected admission type's
            // Description is On-Roll.
            if (comboBoxAdmissionType.SelectedItem != null && ((CTFAdmissionType)comboBoxAdmissionType.SelectedItem).Description == "On-Roll")
            {
                groupBoxEditOnRoll.Visible = true;

                populateEnrollmentGrid();
                // Change flags are cleared right after loading, so the freshly bound enrollment
                // values start out unchanged.
                hostedProcess.EnrollmentsEntitys.ClearChangeFlags();

            }
            else
            {
                groupBoxEditOnRoll.Visible = false;
            }

            LinkBar.Configure();

            // Stacks the group boxes again with the newly visible ones and moves the link bar to
            // the exception log. screenAction is then reset to None.
            reconfigureGroupBoxes(groupBoxExceptionLog);
            screenAction = CTFEnumScreenAction.None;
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // screenAction is set before PerformClick, so it is already Restore when the proceed
            // button's Click handlers run.
            screenAction = CTFEnumScreenAction.Restore;
            buttonProceedForMatch.PerformClick();
        }

        /// <summary>
        /// Stacks groupBoxMatch, groupBoxExceptionLog and groupBoxEditOnRoll vertically in that
        /// order inside pnlClient, starting at left 12 and top 8, then moves the link bar to the
        /// given box.
        /// </summary>
        protected void reconfigureGroupBoxes(GroupBox navigateToGroupBox)
        {

            LinkBar.NavigateTo(groupBoxMatch);

            ArrayList grpBoxList = new ArrayList();
            grpBoxList.Add(groupBoxMatch);
            grpBoxList.Add(groupBoxExceptionLog);
            grpBoxList.Add(groupBoxEditOnRoll);

            int left = 12;
            int top = 8;

            // Each box found in pnlClient gets the current top, and top then advances by the box
            // height plus DISTANCE_BETWEEN_CONTROLS. For example, a 200-high groupBoxMatch places
            // the exception log at 8 + 200 + DISTANCE_BETWEEN_CONTROLS. Visibility is not checked,
            // so a hidden box still takes its slot.
            for (int i = 0; i <= (grpBoxList.Count - 1); i++)
            {
                foreach (Control ctrl in pnlClient.Controls)
                {
                    if (ctrl == grpBoxList[i])
                    {
                        ctrl.Left = left;
                        ctrl.Top = top;
                        top = top + ctrl.Size.Height + DISTANCE_BETWEEN_CONTROLS;
                        break;
                    }
                }

            }



            // Navigation to the requested box happens only after every box has been moved to its
            // new position.
            LinkBar.NavigateTo(navigateToGroupBox);
        }
    }
}
