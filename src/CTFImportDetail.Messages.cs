/*
 * Holds the fixed text used by the partial CTFImportDetail control as read-only static strings.
 * These are dialog titles, a save-dialog filter, one-letter flag values, schema and error-file
 * name fragments, and the status, confirmation and error messages shown to the user. Being static
 * and read-only, each value is shared by all instances and set once per type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SYMETRO.Entities;
using SYMETRO.Processes;
using SYMETRO.UserInterfaces;

namespace SYMETRO.UserInterfaces
{
    ///	<Description>
    ///	CTFImportDetail
    ///	</Description>
    public partial class CTFImportDetail : BasicDetailControl
    {
        /// <summary>
        /// An explicit empty-string value, kept with the other constants.
        /// </summary>
        private static readonly string EMPTYSTRING = "";
        /// <summary>
        /// Title text for the dialog that picks the import file.
        /// </summary>
        private static readonly string FILEDIALOGTITLE = "Select Import File";
        /// <summary>
        /// Title text for the dialog that saves the exception log.
        /// </summary>
        private static readonly string SAVEDIALOGTITLE = "Save Exception log";

        /// <summary>
        /// Uses the Windows Forms file-dialog filter format of a description, a pipe, then a
        /// wildcard pattern, so only .txt files are offered.
        /// </summary>
        private static readonly string SAVEFILTER = "Text files (*.txt)|*.txt";
        /// <summary>
        /// One-letter flag text; "T" and "F" stand in for true and false where a string rather than
        /// a bool is held.
        /// </summary>
        private static readonly string TRUE = "T";
        private static readonly string FALSE = "F";
        /// <summary>
        /// Literal status text, matched exactly as written, including its case and hyphen.
        /// </summary>
        private static readonly string ONROLL = "On-Roll";
        /// <summary>
        /// This and the next two values begin with a backslash, so they read as file names joined
        /// onto a folder path rather than full paths. The two schema names differ in letter case as
        /// well as year.
        /// </summary>
        private static readonly string VER3XSD = "\\ctf2003.xsd";
        private static readonly string VER2XSD = "\\CTF2002.xsd";
        private static readonly string ERRORFILE = "\\TempError.txt";


        /// <summary>
        /// Progress and result messages follow. Most come in pairs: an "Importing ..." text ending
        /// in an ellipsis for work under way, and an "... imported successfully" text for when it
        /// ends.
        /// </summary>
        private static readonly string MSGCTFIMPORTED = "Import complete";
        private static readonly string MSGXSLNOTFOUND = "Required XSL files not found.";
        private static readonly string MSGFILENOTFOUND = "File Not Found";
        private static readonly string MSGXMLNOTVALID = "Header information missing. File can't be imported.";
        private static readonly string MSGXMLNOTFORSCHOOL = "The selected XML file is not meant for this school.";
        /// <summary>
        /// A longer variant of the not-for-this-school message that also tells the user what to
        /// check.
        /// </summary>
        private static readonly string MSGXMLNOTFORSCHOOLNEW = "This CTF is not meant for this school. Please check the destination LA and school number.";
        /// <summary>
        /// Worded as a yes/no question, so it suits a confirmation prompt.
        /// </summary>
        private static readonly string MSG_VERIFICATION = "Are you sure you have completed updating the enrolment status of all imported students that you require?";
        private static readonly string MSG_SAVED = "Students enrolment status updated.";
        private static readonly string MSGXMLNOTFROMSCHOOL = "The selected XML file is not from this school.";
        private static readonly string MSGVALIDATINGXML = "Validating source XML file...";
        private static readonly string MSGVALIDATIONFAILED = "File can not be imported as source XML file validation failed.";
        private static readonly string MSGXMLVALIDATED = "Source XML file validated.";
        private static readonly string MSGIMPORTINGASSESS = "Importing assessment details...";
        private static readonly string MSGIMPORTEDASSESS = "Assessment details imported successfully";
        private static readonly string MSGIMPORTINGSCHOOL = "Importing School history details...";
        private static readonly string MSGIMPORTEDSCHOOL = "School history details imported successfully";
        private static readonly string MSGIMPORTINGCONTACTS = "Importing contact details...";
        private static readonly string MSGIMPORTINGEXR = "Importing exam result details...";
        private static readonly string MSGIMPORTEDCONTACTS = "Contact details imported successfully";
        private static readonly string MSGIMPORTEDEXR = "Exam result imported successfully";
        private static readonly string MSGIMPORTINGATTEDANCE = "Importing Attendance details...";
        private static readonly string MSGIMPORTEDATTENDANCE = "Attendance details imported successfully";
        private static readonly string MSGIMPORTINGSENHISTORY = "Importing SEN history details...";
        private static readonly string MSGIMPORTEDSENHISTORY = "SEN history details imported successfully";
        private static readonly string MSGUNABLETOPRINT = "Unable to print Document";
        /// <summary>
        /// Refusal text for a transfer between England/Wales and Northern Ireland in either
        /// direction.
        /// </summary>
        private static readonly string MSGIMPORTACROSSBOARDER = "Pupil transfer between England/Wales to Northern Ireland or vice-versa not allowed.";
        /// <summary>
        /// Short code texts compared as written, so case and spelling must stay exactly as here.
        /// </summary>
        private static readonly string N_IRELAND = "NI";
        private static readonly string WALES = "WALES";

        private static readonly string ERR_MSG_CACHE_POP = "CTF Import Error";

        /// <summary>
        /// Ends with a newline so that further detail can follow on the next line of the same
        /// message.
        /// </summary>
        private static readonly string ERR_MSG_IMPORT = "Import cannot proceed.\n";
        private static readonly string MSGNOTIMPORTNAWDETAILS = "No Welsh data imported";

        /// <summary>
        /// Uses doubled newlines for blank lines between paragraphs and ends with a question, so it
        /// reads as a yes/no prompt.
        /// </summary>
        private static readonly string MSGADDRESSTIDYANDMERGE = "CTF Import can cause problems where addresses are untidy or duplicated.\n\nYou may want to check with your System Manager that Address Tidy and Merge has been run recently before you proceed with CTF Import.\n\nDo you want to continue with CTF Import?";

        /// <summary>
        /// Message shown when duplicate Free School Meal entries block an import.
        /// </summary>
        private static readonly string MSG_DUPLICATE_RECORDS_CHECK = "This CTF cannot be imported as duplicate Free School Meal entries have been identified in your database.\n\nPlease contact your Support Unit to obtain a patch to fix this issue.";

    }
}
