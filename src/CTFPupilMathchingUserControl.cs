/*
 * Drives a screen for pairing each pupil in a CTF import file with an existing pre-admission or
 * on-roll pupil, or marking it as new or not to be imported. Refresh builds a paged five-column
 * table (indicator, CTF pupil, first pre-admission match, first on-roll match, selected pupil)
 * from the CTFPupilMatchingCombinationCollection in m_DataSource, 50 rows a page. Clicking a cell
 * runs control_Click, which flags that CTF pupil as selected and fills the positive and potential
 * match lists and the two detail panels below. Double-clicking a list entry, or using a row's
 * context menu, changes the record's match through AttachMatch and swaps the selected-pupil cell
 * in place. The page number lives in m_PageNoAttribute, and changing it triggers a full Refresh.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using SYMETRO.Entities;

#endregion

namespace SYMETRO.UserInterfaces
{
    public partial class CTFPupilMathchingUserControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Format text for the confirmation shown in listView_DoubleClick; {0} receives the name of
        /// the other CTF pupil that currently holds the chosen match.
        /// </summary>
        private static readonly String s_MSG_PUPIL_ALREADY_SELECTED = "Selected pupil is already matched for CTF Pupil {0}. This assignment will remove the match for above stated CTF pupil. " +
                                                               "\r\nDo you still want to assign match?";

        /// <summary>
        /// Introductory text placed in labelCTFImportInformation by the constructor, replacing the
        /// designer's placeholder.
        /// </summary>
        private static readonly String s_USER_MSG = "This Match and Import screen is used to match " +
                                                    "pupils in the CTF import file and SYMETRO. The CTF file can be imported at any point of the matching process. " +
                                                    "When the CTF is being imported, the matches identified in the 'Selected Pupil' column will be applied. " +
                                                    "When you are ready to import the CTF file, click the 'Import CTF' button at the bottom of the page.";

        private static readonly String s_NAV_TOOLTIP = "Navigates to Pupil. \r\nRight click to go to browser.";
        private static readonly String s_NO_DATA = "No data found";
        /// <summary>
        /// Public so other code can compare against the text shown in a selected-pupil cell that
        /// has no match.
        /// </summary>
        public static readonly String S_NEW_PUPIL = "New Pupil";
        private static readonly String S_NEW_PUPIL_TOOLTIP = "Pupil will be imported as a new pupil";
        private static readonly String s_Invalid_PUPIL = "Invalid Pupil";
        private static readonly String S_INVALID_PUPIL_TOOLTIP = "Pupil will not get imported because of related errors";
        private static readonly String s_CONFLICTING_PUPIL = "Conflicting Pupil";
        private static readonly String s_CONFLICTING_PUPIL_TOOLTIP = "Pupil will not get imported as pupil has conflicting errors. " +
                                                                     "\r\n User can select a different match if appropriate";
        private static readonly String s_ClassicCTFInfo = "The positive match automatically populates the selected pupil column " +
                                                          "\r\nwhich is the same match that would have been made in original CTF functionality.";
        
        /// <summary>
        /// Used both as the cell text and as its tooltip when the CTF pupil is flagged invalid in
        /// setEmptyCell.
        /// </summary>
        public  static readonly String S_PupilWillNotImported = "Pupil will not import";
        /// <summary>
        /// {0} receives the total number of CTF records, not the count on the current page.
        /// </summary>
        private static readonly String s_Total_Pupil_Info_Structure = "Total Pupils In CTF File: {0}";
        /// <summary>
        /// The figure in this text must stay in step with ROWS_PER_PAGE, which sets the real page
        /// size.
        /// </summary>
        private static readonly String s_Pupil_Per_Page_Count_Info = "A maximum of 50 pupils are displayed on one page. " +
                                                                     "\r\n\r\nPlease click Next to move to the next 50 records if applicable.";
               
        /// <summary>
        /// Border colour for selected-pupil cells that will not be imported (invalid, not imported
        /// or conflicting); s_New_Pupil_CntrColor is used for new pupils.
        /// </summary>
        private static readonly Color s_Invalid_Pupil_CntrColor = ColorTranslator.FromHtml("#FF9999");
        private static readonly Color s_New_Pupil_CntrColor = ColorTranslator.FromHtml("#99AADD");
        /// <summary>
        /// Tooltip layout for match list items; the seven placeholders are filled in order with
        /// UPN, former UPN, surname, forename, short date of birth, gender and the mismatch or
        /// error message.
        /// </summary>
        private const String m_BasicDetailsStructure = " UPN: {0} " +
                                                       "\r\n Former UPN: {1} " + 
                                                       "\r\n Surname: {2} " +
                                                       "\r\n Forename: {3} " +
                                                       "\r\n DOB: {4} " +
                                                       "\r\n Gender: {5} " +
                                                       "\r\n Mismatch: {6}";

        /// <summary>
        /// Column index of the selected-pupil cell in the matching table; it must match the
        /// header's fifth column and the key of the record-level menu registered in the
        /// constructor.
        /// </summary>
        private const Int32 COLUMN_SELECTED_PUPIL = 4;
        /// <summary>
        /// Page size used by setMatchingTabRow, setDefaultsOnRefresh and calculatePage to slice the
        /// record list.
        /// </summary>
        private const Int32 ROWS_PER_PAGE = 50;

        /// <summary>
        /// Context passed to Navigate for pupils that are not on roll; Navigate maps it to
        /// NAVIGATION_CONTEXT_PUPIL_DETAILS before routing.
        /// </summary>
        private const Int32 NAVIGATION_CONTEXT_PREADMISSION = 6;
        private const Int32 NAVIGATION_CONTEXT_ONROLL_BROWSER = 41;
        private const Int32 NAVIGATION_CONTEXT_PUPIL_DETAILS = 76;
        
        #endregion

        #region Data Members

        /// <summary>
        /// Current record set; most handlers index it by a CTF pupil GUID and assume it is not null
        /// once the table has rows.
        /// </summary>
        CTFPupilMatchingCombinationCollection m_DataSource;

        /// <summary>
        /// Raised by Form_SetPrecision after the scale precision changes so subscribers can reload
        /// the data.
        /// </summary>
        public EventHandler AutoRefresh;

        /// <summary>
        /// Maps each indicator pattern to its explanation; used for indicator cell tooltips and
        /// passed to the indicator information popup.
        /// </summary>
        private readonly Dictionary<CTFMatchingLabelIndicatorControl.Pattern, String> m_PatternMeanings = new Dictionary<CTFMatchingLabelIndicatorControl.Pattern, string>();
        /// <summary>
        /// One-based current page; its AttributeValueChanged handler is attached by setPageDetails
        /// and calls Refresh.
        /// </summary>
        private readonly IntegerAttribute m_PageNoAttribute = new IntegerAttribute(1, InformationDomainEnum.None);
        /// <summary>
        /// Shared tooltip provider for every cell and link this control creates.
        /// </summary>
        private readonly ToolTip m_ToolTip = new ToolTip();
        #endregion

        #region Constructors

        public CTFPupilMathchingUserControl()
        {
            // The designer controls must exist before the lines below read and configure them.
            InitializeComponent();

            // Reduces flicker when the table is torn down and rebuilt on every Refresh.
            DoubleBuffered = true;
            
            labelCTFImportInformation.Text = s_USER_MSG;
            setToolTip(labelTableLayoutSelectedPupil04, s_ClassicCTFInfo);
            
            // Context menu items for the CTF pupil column (key 1): mark the row as a new pupil or
            // exclude it from import.
            ctfMatchingTableLayoutPanelControl.RecordLevelMenuItems.Add(1,
                                                                        new ToolStripMenuItem[]{
                                                                            new ToolStripMenuItem("Add as a new pupil", null,
                                                                                                  Event_AddNewPupil, Keys.N | Keys.Control),
                                                                            new ToolStripMenuItem("Do not import this pupil", null,
                                                                                                  Event_RemovePupilFromImportProcess, Keys.R | Keys.Control)
                                                                        });

            // The selected-pupil column menu offers "Remove selection", which reuses
            // Event_AddNewPupil, so removing a selection has the same effect as choosing to add as
            // a new pupil.
            ctfMatchingTableLayoutPanelControl.RecordLevelMenuItems.Add(COLUMN_SELECTED_PUPIL,
                                                                        new ToolStripMenuItem[]{
                                                                            new ToolStripMenuItem("Remove selection", null,
                                                                                                  Event_AddNewPupil, Keys.N | Keys.Control),
                                                                        });
            
            // These three steps fill the pattern dictionary, the list images and the navigation
            // link menu that later rendering relies on.
            setSymbolMeanings();
            setImageListForMatchList();
            setUpContextMenuStripForNavigationLink();
        }
            
        #endregion

        #region Properties

        /// <summary>
        /// Precision forwarded to the data source; reads 1 and ignores writes while no data source
        /// is set.
        /// </summary>
        public Int32 ScalePrecision
        {
            get
            {
                if (DataSource == null)
                {
                    return 1;
                }
                else
                {
                    return DataSource.ScalePrecision;
                }
            }
            set
            {
                if (DataSource != null)
                {
                    DataSource.ScalePrecision = value;
                }
            }
        }

        /// <summary>
        /// Assigning a collection first fixes the page number and then rebuilds the whole table
        /// through Refresh; assigning null still calls Refresh, which then just clears the table.
        /// </summary>
        public CTFPupilMatchingCombinationCollection DataSource
        {
            get
            {
                return m_DataSource;
            }
            set
            {
                m_DataSource = value;
                if (m_DataSource != null)
                {
                    // Runs before Refresh so the page that Refresh renders is already chosen;
                    // setPageDetails detaches the page-change handler while it sets the value, so
                    // this does not trigger a second Refresh.
                    setPageDetails(m_DataSource.LatestAction);
                }

                Refresh();
            }
        }
        
        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Builds the two-image list shared by both match lists; image 0 marks on-roll pupils and
        /// image 1 all others, as chosen in setMatchLists.
        /// </summary>
        private void setImageListForMatchList()
        {
            ImageList imageList = new ImageList();
            imageList.Images.Add(StandardIcons.Get(StandardIcons.IconSizes.Small).Images[114]);
            imageList.Images.Add(StandardIcons.Get(StandardIcons.IconSizes.Small).Images[76]);
            listViewPositiveMatch.SmallImageList = imageList;
            listViewPotentialMatches.SmallImageList = imageList;
        }

        /// <summary>
        /// Clearing first keeps Add from throwing on a duplicate key if this is ever called again.
        /// </summary>
        private void setSymbolMeanings()
        {
            m_PatternMeanings.Clear();
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternGreen, "Valid CTF record with only one positive match.");
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternGreenDefaulted, "Valid CTF record with a positive match and also potential match(es).");
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternRed, "CTF record contains invalid data. Pupil will not be imported. Please see 'Error found for CTF Pupil' box for further information.");
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternRedDefaulted, "Valid CTF record with no positive match but with potential match(es) with errors. Please see ‘Error found for CTF Pupil’ box for further information.");
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternBlue, "Valid CTF record for a new pupil.");
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternBlueDefaulted, "Valid CTF record with no positive match but with potential match(es).");
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternBlueRed, "Valid CTF record with no positive or potential match(es) but record conflicts with existing data. Please see ‘Error found for CTF Pupil’ box for further information.");
            m_PatternMeanings.Add(CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternGreenRed, "Valid CTF record with positive and potential match(es) but record conflicts with existing data. Please see ‘Error found for CTF Pupil’ box for further information.");

            m_ToolTip.SetToolTip(linkLabelIndicator, "Click to know about CTF Matching Indicators");
        }

        /// <summary>
        /// Context menu handler that clears the row's match and shows it as a new pupil (or as
        /// whatever setEmptyCell decides from the row's errors).
        /// </summary>
        private void Event_AddNewPupil(object sender, EventArgs eArg)
        {
            
            // The menu's Tag carries the control that was right-clicked, which identifies the row.
            Control control = ctfMatchingTableLayoutPanelControl.ContextMenuStrip.Tag as Control;

            if (control != null)
            {
                Int32 rowIndex = ctfMatchingTableLayoutPanelControl.GetRow(control);

                // The row's column-0 indicator holds the CTF record GUID used to find the record
                // in the data source.
                CTFMatchingLabelIndicatorControl indicatorControl =
                    ctfMatchingTableLayoutPanelControl.GetControlFromPosition(0, rowIndex) as
                    CTFMatchingLabelIndicatorControl;

                if (indicatorControl != null)
                {
                    Guid guid = indicatorControl.RowGuid;
                    Control selectedPupilControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(COLUMN_SELECTED_PUPIL, rowIndex);         
                    // Passing null detaches the current match; the false flag is the only
                    // difference from the "Do not import" handler below.
                    m_DataSource[guid].AttachMatch(null, false);
                    
                    if (selectedPupilControl != null)
                    {
                        // The old selected-pupil control is removed and disposed so the new empty
                        // cell can take its place in column 4.
                        ctfMatchingTableLayoutPanelControl.Controls.Remove(selectedPupilControl);
                        selectedPupilControl.Dispose();
                    }

                    // setEmptyCell picks the label and colour from the row's indicator and errors,
                    // so the replacement may read "Invalid Pupil" or "Conflicting Pupil" rather
                    // than "New Pupil".
                    setEmptyCell(rowIndex, COLUMN_SELECTED_PUPIL);
                    // Re-runs the CTF pupil cell's click so the match lists and detail panels
                    // reflect the cleared match.
                    control_Click(ctfMatchingTableLayoutPanelControl.GetControlFromPosition(1,rowIndex), new EventArgs());
                }
            }
        }

        /// <summary>
        /// Context menu handler that detaches the match with the flag set to true, then rebuilds
        /// the selected-pupil cell the same way as Event_AddNewPupil.
        /// </summary>
        private void Event_RemovePupilFromImportProcess(object sender, EventArgs eArg)
        {
            Control control = ctfMatchingTableLayoutPanelControl.ContextMenuStrip.Tag as Control;

            if (control != null)
            {
                Int32 rowIndex = ctfMatchingTableLayoutPanelControl.GetRow(control);

                CTFMatchingLabelIndicatorControl indicatorControl =
                    ctfMatchingTableLayoutPanelControl.GetControlFromPosition(0, rowIndex) as
                    CTFMatchingLabelIndicatorControl;

                if (indicatorControl != null)
                {
                    Guid guid = indicatorControl.RowGuid;
                    m_DataSource[guid].AttachMatch(null, true);
                    Control selectedPupilControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(COLUMN_SELECTED_PUPIL, rowIndex);

                    if (selectedPupilControl != null)
                    {
                        ctfMatchingTableLayoutPanelControl.Controls.Remove(selectedPupilControl);
                        selectedPupilControl.Dispose();
                    }

                    setEmptyCell(rowIndex, COLUMN_SELECTED_PUPIL);
                    control_Click(ctfMatchingTableLayoutPanelControl.GetControlFromPosition(1, rowIndex), new EventArgs());
                }
            }
        }
       
        /// <summary>
        /// Places a placeholder label in the given cell and returns it so callers can attach extra
        /// handlers.
        /// </summary>
        private CTFMatchingLabelIndicatorControl setEmptyCell(Int32 rowIndex, Int32 columnIndex)
        {
            String strEmptyCell;
            Color borderColor;
            EventHandler click = null;
            String toolTipText = S_NEW_PUPIL_TOOLTIP;
            // The row's indicator decides which placeholder the selected-pupil column shows; it
            // may be null while a row is still being built.
            CTFMatchingLabelIndicatorControl indicatorControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(0, rowIndex) as CTFMatchingLabelIndicatorControl;
            
            switch (columnIndex)
            {
                // Checks run in priority order: a red indicator gives "Invalid Pupil", then an
                // invalid CTF pupil gives "Pupil will not import", then any recorded errors give
                // "Conflicting Pupil", otherwise "New Pupil".
                case COLUMN_SELECTED_PUPIL:
                    if (indicatorControl != null && indicatorControl.DefaultPatternType == CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternRed)
                    {
                        strEmptyCell = s_Invalid_PUPIL;
                        borderColor = s_Invalid_Pupil_CntrColor;
                        toolTipText = S_INVALID_PUPIL_TOOLTIP;
                    }
                    else if (indicatorControl != null && m_DataSource[indicatorControl.RowGuid].CTFPupil.IsInvalidPupil)
                    {
                        strEmptyCell = S_PupilWillNotImported;
                        borderColor = s_Invalid_Pupil_CntrColor;
                        toolTipText = S_PupilWillNotImported;
                    }
                    else if (indicatorControl != null && m_DataSource[indicatorControl.RowGuid].ErrorForCTFPupil.Count > 0)
                    {
                        strEmptyCell = s_CONFLICTING_PUPIL;
                        borderColor = s_Invalid_Pupil_CntrColor;
                        toolTipText = s_CONFLICTING_PUPIL_TOOLTIP;
                    }
                    else
                    {
                        strEmptyCell = S_NEW_PUPIL;
                        borderColor = s_New_Pupil_CntrColor;
                    }

                    // Only selected-pupil placeholders are clickable; cells in the match columns
                    // get no click handler.
                    click = control_Click;
                    break;
                // Any other column (the pre-admission or on-roll columns with zero matches) shows
                // "No data found" with a PeachPuff border.
                default:
                    strEmptyCell = s_NO_DATA;
                    toolTipText = s_NO_DATA;
                    borderColor = Color.PeachPuff;
                    break;
            }

            CTFMatchingLabelIndicatorControl emptyCell = new CTFMatchingLabelIndicatorControl(CTFMatchingLabelIndicatorControl.ShadeColor.OneColor, Color.White, borderColor);
            setControlInCell(ctfMatchingTableLayoutPanelControl, emptyCell, rowIndex, columnIndex, click);
            // Text is set after setControlInCell, whose own tooltip call is then replaced by the
            // explicit tooltip on the next line.
            emptyCell.Text = strEmptyCell;
            setToolTip(emptyCell, toolTipText);
            return emptyCell;
        }

        /// <summary>
        /// Restores the selection after the table is rebuilt, so the lists and detail panels show a
        /// current row.
        /// </summary>
        private void setDefaultsOnRefresh()
        {
            if (DataSource != null && DataSource.PupilReordsGuids.Count > 0)
            {
                // In Matching mode the row whose CTF pupil carries the IsSelectedPupil flag is
                // reselected on the current page, and the method returns without touching the
                // count labels.
                if (m_DataSource.LatestAction == CTFEnumScreenAction.Matching)
                {
                    // Same page window as setMatchingTabRow: page 3 of 120 records starts at index
                    // 100 and holds 20 rows.
                    Int32 startPageIndex = (m_PageNoAttribute.Value - 1) * ROWS_PER_PAGE;
                    Int32 pageSize = m_DataSource.PupilReordsGuids.Count - startPageIndex >= ROWS_PER_PAGE ? ROWS_PER_PAGE : m_DataSource.PupilReordsGuids.Count - startPageIndex;
                    List<CTFMatchingPupilValueCollection> displayValueList = m_DataSource.GetRecordValueList().GetRange(startPageIndex, pageSize);
                    displayValueList.ForEach(
                        rowValue =>
                            {
                                if (rowValue.CTFPupil.IsSelectedPupil)
                                {
                                    // Finds the table row for this GUID and simulates a click on
                                    // its CTF pupil cell (column 1).
                                    ctfMatchingTableLayoutPanelControl.SelectedControl =
                                        ctfMatchingTableLayoutPanelControl.GetControlFromPosition(1, ctfMatchingTableLayoutPanelControl.GetRowPossitionFromRowGUID(rowValue.CTFPupil.GUID).Row);
                                    control_Click(ctfMatchingTableLayoutPanelControl.SelectedControl, new EventArgs());
                                }
                            }
                        );
                    return;
                }

                // Otherwise, when the table has a first row and nothing is selected yet, the first
                // row's CTF pupil cell is clicked.
                CTFMatchingLabelIndicatorControl firstLabelControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(0, 0) as CTFMatchingLabelIndicatorControl;
                if (firstLabelControl != null)
                {
                    if (ctfMatchingTableLayoutPanelControl.SelectedControl == null)
                    {
                        control_Click(ctfMatchingTableLayoutPanelControl.GetControlFromPosition(1, 0), new EventArgs());
                    }

                    // Updates the total and per-page labels; this runs only on the non-Matching
                    // path.
                    setPupilCountInformation();
                }
            }
        }
        
        /// <summary>
        /// Fills the table with the current page's records starting at rowIndex and returns the
        /// next free row index.
        /// </summary>
        private Int32 setMatchingTabRow(Int32 rowIndex)
        {
            // For page 2 of 75 records the start is 50 and the page size 25; for page 1 of 75 it
            // is 0 and 50.
            Int32 startPageIndex = (m_PageNoAttribute.Value - 1) * ROWS_PER_PAGE;
            Int32 pageSize = m_DataSource.PupilReordsGuids.Count - startPageIndex >= ROWS_PER_PAGE ? ROWS_PER_PAGE : m_DataSource.PupilReordsGuids.Count - startPageIndex;
            // Next is enabled only when records remain past this page, Previous only when this is
            // not the first page; with 75 records page 1 enables Next only and page 2 enables
            // Previous only.
            setNextPreviousButtonProperties((startPageIndex + pageSize < m_DataSource.PupilReordsGuids.Count),
                                            (startPageIndex == 0 ? false : true));
            
            List<CTFMatchingPupilValueCollection> displayValueList = m_DataSource.GetRecordValueList().GetRange(startPageIndex, pageSize);
            // RowCount is set to the number of records on this page before cells are added.
            ctfMatchingTableLayoutPanelControl.RowCount = pageSize;
            displayValueList.ForEach(
                rowValue =>
                    {
                        // Column 0: an indicator whose pattern comes from the record's colour and
                        // which carries the CTF record GUID that every other handler uses to reach
                        // the record.
                        CTFMatchingLabelIndicatorControl labelControl = new CTFMatchingLabelIndicatorControl(MapIndicatorPatternToRecordType(rowValue.DisplayItemRecordColor));
                        labelControl.RowGuid = rowValue.CTFPupil.GUID;
                        setControlInCell(ctfMatchingTableLayoutPanelControl, labelControl, rowIndex, 0, control_Click);

                        // Column 1: the CTF pupil's name, styled by whether the import is on roll.
                        CTFMatchingPupilIndicatorButtonControl ctfPupilInformationButton = new
                        CTFMatchingPupilIndicatorButtonControl(getIndicatorButtonControlType(CTFEnumRecordStatus.CTFPupil, m_DataSource.IsOnRollImport),
                                                               new String[]
                                                                   {
                                                                       String.Format("    {0}",
                                                                                     rowValue.CTFPupil.
                                                                                         CompleteName
                                                                                     )
                                                                   });
                        setControlInCell(ctfMatchingTableLayoutPanelControl, ctfPupilInformationButton, rowIndex, 1, control_Click);

                        Int32 controlCount;
                        // Column 2 shows only the first pre-admission match, with the total in
                        // brackets on a second line; three matches give the name and "[3]".
                        controlCount = m_DataSource[rowValue.CTFPupil.GUID][CTFEnumRecordStatus.PreAdmissionMatches].Count;

                        if (controlCount > 0)
                        {
                            CTFMatchingBasePupilInformation matchingPupilInformation =
                                m_DataSource[rowValue.CTFPupil.GUID][CTFEnumRecordStatus.PreAdmissionMatches][0];
                            CTFMatchingPupilIndicatorButtonControl preadmissionPupilsButton = new
                            CTFMatchingPupilIndicatorButtonControl(getIndicatorButtonControlType(CTFEnumRecordStatus.PreAdmissionMatches, false),
                                                                   new[]
                                                                       {
                                                                           string.Format("    {0}",
                                                                                         matchingPupilInformation.
                                                                                             CompleteName
                                                                                         ),
                                                                           String.Format("\r\n[{0}]", controlCount)
                                                                       }
                                );
                            setControlInCell(ctfMatchingTableLayoutPanelControl, preadmissionPupilsButton, rowIndex, 2,
                                             control_Click);
                        }
                        else
                        {
                            setEmptyCell(rowIndex, 2);
                        }

                        // Column 3 does the same for on-roll matches, using the on-roll button
                        // style.
                        controlCount = m_DataSource[rowValue.CTFPupil.GUID][CTFEnumRecordStatus.OnRollMatches].Count;

                        if (controlCount > 0)
                        {
                            CTFMatchingBasePupilInformation matchingPupilInformation =
                                m_DataSource[rowValue.CTFPupil.GUID][CTFEnumRecordStatus.OnRollMatches][0];
                            CTFMatchingPupilIndicatorButtonControl onRollPupilsButton = new
                            CTFMatchingPupilIndicatorButtonControl(getIndicatorButtonControlType(CTFEnumRecordStatus.OnRollMatches, true),
                                                                   new[]
                                                                       {
                                                                           string.Format("    {0}",
                                                                                         matchingPupilInformation.
                                                                                             CompleteName
                                                                                         ),
                                                                           String.Format("\r\n[{0}]", controlCount)
                                                                       }
                                );
                            setControlInCell(ctfMatchingTableLayoutPanelControl, onRollPupilsButton, rowIndex, 3,
                                             control_Click);
                        }
                        else
                        {
                            setEmptyCell(rowIndex, 3);
                        }

                        // Column 4 shows the currently matched pupil if there is one, styled by
                        // whether that pupil is on roll, otherwise a placeholder from
                        // setEmptyCell.
                        if (m_DataSource[rowValue.CTFPupil.GUID].MatchedPupil != null)
                        {
                            CTFMatchingBasePupilInformation matchingPupilInformation = m_DataSource[rowValue.CTFPupil.GUID].MatchedPupil;
                            CTFMatchingPupilIndicatorButtonControl matchedPupilButton = new
                            CTFMatchingPupilIndicatorButtonControl(getIndicatorButtonControlType(CTFEnumRecordStatus.MatchedPupil, m_DataSource[rowValue.CTFPupil.GUID].MatchedPupil.IsOnRoll),
                                                                   new string[]
                                                                       {
                                                                           string.Format("    {0}",
                                                                                         matchingPupilInformation.
                                                                                             CompleteName
                                                                                         )
                                                                       });
                            setControlInCell(ctfMatchingTableLayoutPanelControl, matchedPupilButton, rowIndex, COLUMN_SELECTED_PUPIL, control_Click);
                        }
                        else
                        {
                            // setEmptyCell already wires control_Click for this column, so this
                            // adds a further subscription to the same handler.
                            setEmptyCell(rowIndex, COLUMN_SELECTED_PUPIL).Click += control_Click;
                        }

                        rowIndex++;
                    }
                );

            return rowIndex;
        }

        

        /// <summary>
        /// Adds a control at the given cell, wires its click handler when one is given, and sets
        /// its tooltip from its pattern or text.
        /// </summary>
        private void setControlInCell(CTFMatchingTableLayoutPanelControl containerTableLayout, Control control, Int32 rowIndex, Int32 colIndex, EventHandler click)
        {
            containerTableLayout.Controls.Add(control, colIndex, rowIndex);
            if (click != null)
            {
                control.Click += click.Invoke;
            }

            setToolTip(control);
        }

        /// <summary>
        /// Trims the text so tooltips built from padded strings do not carry leading or trailing
        /// whitespace.
        /// </summary>
        private void setToolTip(Control control, String tooltipText)
        {
            m_ToolTip.SetToolTip(control, tooltipText.Trim());
        }

        /// <summary>
        /// Indicator cells use the explanation of their pattern when the dictionary has one; every
        /// other control, and indicators with an unlisted pattern such as the yellow fallback,
        /// shows its own trimmed text.
        /// </summary>
        private void setToolTip(Control control)
        {
            if (control is CTFMatchingLabelIndicatorControl)
            {
                CTFMatchingLabelIndicatorControl.Pattern defaultPatternType =
                    ((CTFMatchingLabelIndicatorControl) control).DefaultPatternType;
                if (m_PatternMeanings.ContainsKey(defaultPatternType))
                {
                    m_ToolTip.SetToolTip(control, m_PatternMeanings[defaultPatternType]);
                    return;
                }
            }

            m_ToolTip.SetToolTip(control, control.Text.Trim());
        }

        /// <summary>
        /// Chooses a button style from the record status and the on-roll flag: match statuses give
        /// Student or Preadmission, MatchedPupil gives the matched variants, and any other status
        /// gives the CTF pupil import styles.
        /// </summary>
        private static CTFMatchingPupilIndicatorButtonControl.ControlTypes getIndicatorButtonControlType(CTFEnumRecordStatus recordStatus, Boolean onRoll)
        {
            switch (recordStatus)
            {
                case CTFEnumRecordStatus.PreAdmissionMatches:
                case CTFEnumRecordStatus.OnRollMatches:
                case CTFEnumRecordStatus.PotentialMatch:
                    return onRoll ? CTFMatchingPupilIndicatorButtonControl.ControlTypes.Student : CTFMatchingPupilIndicatorButtonControl.ControlTypes.Preadmission;
                case CTFEnumRecordStatus.MatchedPupil:
                    return onRoll ? CTFMatchingPupilIndicatorButtonControl.ControlTypes.MatchedPupilStudent : CTFMatchingPupilIndicatorButtonControl.ControlTypes.MatchedPupilPreadmission;
                default:
                    return onRoll ? CTFMatchingPupilIndicatorButtonControl.ControlTypes.CTFPupil_ImportOnRoll : CTFMatchingPupilIndicatorButtonControl.ControlTypes.CTFPupil_ImportPreadmission;
            }
        }

        /// <summary>
        /// Each list item carries the pupil GUID in Tag, which the selection, hover and
        /// double-click handlers read back.
        /// </summary>
        private static void setListViewItem(ListView listView, String[] descriptions, Guid tag, Int32 imageIndex)
        {
            ListViewItem item = new ListViewItem(descriptions);
            item.Tag = tag;
            item.ImageIndex = imageIndex;
            listView.Items.Add(item);
        }

        /// <summary>
        /// Fills the positive match list (at most one item) and the potential matches list for one
        /// CTF record, taking potentials from the match group that the clicked column maps to.
        /// </summary>
        private void setMatchLists(Guid ctfGUID, CTFEnumRecordStatus indexForTypeOfMatch)
        {
            ////positive match list view
            listViewPositiveMatch.Items.Clear();
            CTFMatchingPupilInformation positiveMatch = m_DataSource[ctfGUID].PositiveMatch;
            // A light yellow background marks that a positive match exists; white means none. The
            // list's Tag is only updated when a positive match exists.
            if (positiveMatch != null)
            {
                listViewPositiveMatch.BackColor = Color.LightYellow;
                setListViewItem(listViewPositiveMatch, new string[] { positiveMatch.CompleteName  }, positiveMatch.GUID, (positiveMatch.IsOnRoll ? 0 : 1));
                listViewPositiveMatch.Tag = ctfGUID;
            }
            else
            {
                listViewPositiveMatch.BackColor = Color.White;
            }

            listViewPotentialMatches.Items.Clear();
            listViewPotentialMatches.LabelWrap = true;
            m_DataSource[ctfGUID][indexForTypeOfMatch].ForEach(
                matching =>
                    {
                        // The positive match is skipped here so it does not appear in both lists.
                        if (!matching.IsPositiveMatchPupil)
                        {
                            setListViewItem(listViewPotentialMatches,
                                            new string[]
                                                {
                                                    matching.CompleteName
                                                },
                                            matching.GUID,
                                            (matching.IsOnRoll ? 0 : 1));
                        }
                    }
                );

            // Stretches the single column to the list's client width so names are not cut off by
            // the designer width.
            if( listViewPositiveMatch.Columns.Count > 0)
                listViewPositiveMatch.Columns[0].Width = listViewPositiveMatch.ClientRectangle.Width;
            if( listViewPotentialMatches.Columns.Count > 0 )
                listViewPotentialMatches.Columns[0].Width = listViewPotentialMatches.ClientRectangle.Width;
            
            // The CTF record GUID in Tag lets the list handlers find the owning record.
            listViewPotentialMatches.Tag = ctfGUID;
        }

        /// <summary>
        /// Fills the lower panels for one CTF record: the right panel depends on which column was
        /// clicked, and the left panel always shows the CTF pupil itself.
        /// </summary>
        private void setPupilDetails(Guid guid, CTFEnumRecordStatus recordStatus)
        {
            CTFPupilInformation ctfPupil = m_DataSource[guid].CTFPupil;

            switch (recordStatus)
            {
                // For the CTF pupil column the right panel lists the records this CTF pupil
                // conflicts with.
                case CTFEnumRecordStatus.CTFPupil:
                    setCTFPupilRelatedError(guid);
                    break;
                case CTFEnumRecordStatus.PreAdmissionMatches:
                case CTFEnumRecordStatus.OnRollMatches:
                    // For the match columns the first item in the potential list is shown, falling
                    // back to the positive match when the potential list is empty.
                    if (m_DataSource[guid].MatchingPupils.Count > 0)
                    {
                        Guid matchGuid;
                        if (listViewPotentialMatches.Items.Count > 0)
                            matchGuid = (Guid)listViewPotentialMatches.Items[0].Tag;
                        else
                            matchGuid = m_DataSource[guid].PositiveMatch.GUID;

                        CTFMatchingPupilInformation matchInfo = m_DataSource[guid].GetMatchingPupilByGUID(matchGuid);
                        setNavigationControl(matchInfo);
                        ctfPupilRelatedInformationControl.SetDataSource(
                            matchInfo.GetPupilDetails(), 
                            getIndicatorButtonControlType(recordStatus, matchInfo.IsOnRoll));
                    }
                    else
                    {
                        ctfPupilRelatedInformationControl.SetDataSource();
                    }
                    break;
                // Any other status shows the matched pupil, or the conflict list when the record
                // has no match.
                default:
                    CTFMatchingBasePupilInformation matchedPupil = m_DataSource[guid].MatchedPupil;
                    if (matchedPupil != null)
                    {
                        setNavigationControl(matchedPupil);
                        ctfPupilRelatedInformationControl.SetDataSource(
                            matchedPupil.GetPupilDetails(),
                            getIndicatorButtonControlType(recordStatus, matchedPupil.IsOnRoll));
                    }
                    else
                    {
                        setCTFPupilRelatedError(guid);
                    }
                    break;
            }

            // When the right panel has nothing to navigate to, the link is hidden; otherwise its
            // first item is selected and the selection handler is run directly so the link
            // reflects that item.
            if (ctfPupilRelatedInformationControl.NavigatingDataAbsent)
            {
                setNavigationControl(null);
            }
            else
            {
                if (ctfPupilRelatedInformationControl.ListViewDetails.Items.Count > 0)
                {
                    ctfPupilRelatedInformationControl.ListViewDetails.Items[0].Selected = true;
                    ctfPupilRelatedInformationControl.ListViewDetails.Items[0].Focused = true;
                }

                ListViewDetails_SelectedIndexChanged(ctfPupilRelatedInformationControl.ListViewDetails, new EventArgs());
            }

            ctfPupilDisplay.SetDataSource(ctfPupil.GetPupilDetails(), getIndicatorButtonControlType(CTFEnumRecordStatus.CTFPupil, m_DataSource.IsOnRollImport));
        }

        /// <summary>
        /// Builds one entry per conflicting record with name, error message and "T" or "F" for on
        /// roll, keyed by that record's GUID.
        /// </summary>
        private void setCTFPupilRelatedError(Guid ctfPupilGuid)
        {
            List<KeyValuePair<Guid, String[]>> items = new List<KeyValuePair<Guid, string[]>>();

            // The CTF GUID in Tag lets ListViewDetails_SelectedIndexChanged find the record when
            // an entry is picked.
            ctfPupilRelatedInformationControl.ListViewDetails.Tag = ctfPupilGuid;

            m_DataSource[ctfPupilGuid].ErrorForCTFPupil.ForEach(
                    errorPupilInfo => items.Add(new KeyValuePair<Guid, string[]>(errorPupilInfo.GUID,
                                                                                 new String[]
                                                                                 {
                                                                                     errorPupilInfo.CompleteName.Trim(),
                                                                                     errorPupilInfo.ErrorMessege, 
                                                                                     errorPupilInfo.IsOnRoll ? "T" : "F"
                                                                                 }
                                                           ))
                );

            ctfPupilRelatedInformationControl.SetDataSource(items);
        }

        /// <summary>
        /// Central click handler for every table cell: it moves the selection flag to the clicked
        /// row, remembers that pupil's UPN, and refreshes the match lists and detail panels for the
        /// clicked column.
        /// </summary>
        private void control_Click(object sender, EventArgs e)
        {
            if ( sender is Control)
            {
                if (sender is CTFMatchingLabelIndicatorControl || sender is CTFMatchingPupilIndicatorButtonControl)
                {
                    // Right clicks on an indicator are ignored here so the context menu can open
                    // without changing the selection.
                    if (sender is CTFMatchingLabelIndicatorControl && e is MouseEventArgs && ((MouseEventArgs)e).Button == MouseButtons.Right)
                    {
                        return;
                    }

                    // The clicked cell's row and column decide both which record is used and,
                    // through the cast below, which record status is shown.
                    TableLayoutPanelCellPosition cellPosition = ctfMatchingTableLayoutPanelControl.GetCellPosition((Control)sender);
                    
                    CTFMatchingLabelIndicatorControl labelControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(0, cellPosition.Row) as CTFMatchingLabelIndicatorControl;

                    // makes the previous selected as non-selected
                    if (ctfMatchingTableLayoutPanelControl.SelectedControl != null)
                    {
                        // The previously selected control's row is looked up through its own
                        // column-0 indicator, and that record's flag is cleared.
                        CTFMatchingLabelIndicatorControl ctfLabelSelectedControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(0, ctfMatchingTableLayoutPanelControl.GetRow(ctfMatchingTableLayoutPanelControl.SelectedControl)) as CTFMatchingLabelIndicatorControl;
                        Guid guid = ctfLabelSelectedControl.RowGuid;
                        if (guid != Guid.Empty)
                        {
                            m_DataSource[guid].CTFPupil.IsSelectedPupil = false;
                        }
                    }

                    // sets the current selected as you selected
                    m_DataSource[labelControl.RowGuid].CTFPupil.IsSelectedPupil = true;
                    // if pupil navigates to a different page and comes back to the view, the selection of pupil should not be changed
                    m_DataSource.SelectedPupilUPN = m_DataSource[labelControl.RowGuid].CTFPupil.UPN;

                    // The panel's SelectedControl becomes the clicked cell; later handlers read it
                    // for the current row and column.
                    ctfMatchingTableLayoutPanelControl.SelectedControl = (Control)sender;
                    
                    if (labelControl != null)
                    {
                        // The detail list's selection handler stays attached only while the CTF
                        // pupil column is active; removing before adding leaves exactly one
                        // subscription.
                        if (cellPosition.Column == 1)
                        {
                            ctfPupilRelatedInformationControl.ListViewDetails.
                            SelectedIndexChanged -= ListViewDetails_SelectedIndexChanged;
                            ctfPupilRelatedInformationControl.ListViewDetails.
                            SelectedIndexChanged += ListViewDetails_SelectedIndexChanged;
                        }
                        else
                        {
                            ctfPupilRelatedInformationControl.ListViewDetails.
                            SelectedIndexChanged -= ListViewDetails_SelectedIndexChanged;
                        }

                        // The column index is cast straight to CTFEnumRecordStatus, so the enum
                        // values must match the column positions.
                        setMatchLists(labelControl.RowGuid, (CTFEnumRecordStatus) cellPosition.Column);
                        setPupilDetails(labelControl.RowGuid, (CTFEnumRecordStatus) cellPosition.Column);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the positive match in the right panel when the positive list's selection changes,
        /// using the CTF GUID stored in the list's Tag.
        /// </summary>
        private void listViewPositiveMatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewPositiveMatch.Tag is Guid)
            {
                Guid ctfGuid = (Guid)listViewPositiveMatch.Tag;
                CTFMatchingPupilInformation matchingPupilInfo = m_DataSource[ctfGuid].PositiveMatch;
                if (matchingPupilInfo != null)
                {
                    setUpPupilInformation(matchingPupilInfo);
                }
            }
        }

        /// <summary>
        /// Clearing the selection on focus loss means picking the same item again raises
        /// SelectedIndexChanged again.
        /// </summary>
        private void matchListView_LostFocus(object sender, EventArgs e)
        {
            if (sender is ListView)
            {
                ((ListView)sender).SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Fills the hovered item's tooltip from the positive match of the record in the list's
        /// Tag.
        /// </summary>
        private void listViewPositiveMatch_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            if (listViewPositiveMatch.Tag is Guid)
            {
                Guid ctfGuid = (Guid)listViewPositiveMatch.Tag;
                CTFMatchingPupilInformation matchingPupilInfo = m_DataSource[ctfGuid].PositiveMatch;
                if (matchingPupilInfo != null)
                {
                    e.Item.ToolTipText = String.Format(m_BasicDetailsStructure,
                                                       matchingPupilInfo.UPN,
                                                       matchingPupilInfo.FormerUPN,
                                                       matchingPupilInfo.Surname,
                                                       matchingPupilInfo.Forename,
                                                       matchingPupilInfo.DateOfBirth.ToShortDateString(),
                                                       matchingPupilInfo.Gender,
                                                       matchingPupilInfo.ErrorMessege);
                }
            }
        }

        /// <summary>
        /// Points the navigation link at the pupil and shows its details, styled as a matched pupil
        /// when IsMatchSelected is set and as a potential match otherwise.
        /// </summary>
        private void setUpPupilInformation(CTFMatchingPupilInformation matchingPupilInfo)
        {
            setNavigationControl(matchingPupilInfo);
            ctfPupilRelatedInformationControl.SetDataSource(matchingPupilInfo.GetPupilDetails(),
                                                                getIndicatorButtonControlType(matchingPupilInfo.IsMatchSelected? CTFEnumRecordStatus.MatchedPupil: CTFEnumRecordStatus.PotentialMatch,
                                                                                              matchingPupilInfo.IsOnRoll));
        }

        /// <summary>
        /// Looks up the picked potential match inside the owning CTF record and shows it in the
        /// right panel; nothing happens if either GUID is missing or the pupil is not found.
        /// </summary>
        private void listViewPotentialMatches_SelectedIndexChanged(object sender, EventArgs e)
        {
            if( listViewPotentialMatches.Tag is Guid && 
                listViewPotentialMatches.SelectedItems.Count > 0 && 
                listViewPotentialMatches.SelectedItems[0].Tag is Guid)
            {
                Guid ctfGuid = (Guid)listViewPotentialMatches.Tag;
                Guid pupGuid = (Guid)listViewPotentialMatches.SelectedItems[0].Tag;
                CTFMatchingPupilInformation matchingPupilInfo = m_DataSource[ctfGuid].GetMatchingPupilByGUID(pupGuid);
                if (matchingPupilInfo != null)
                {
                    setUpPupilInformation(matchingPupilInfo);
                }
            }
        }

        /// <summary>
        /// Builds a hover tooltip for a potential match, preferring the error details the record
        /// collects for that pupil and falling back to the pupil's own fields.
        /// </summary>
        private void listViewPotentialMatches_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            if(listViewPotentialMatches.Tag is Guid && e.Item.Tag is Guid)
            {
                Guid ctfGuid = (Guid)listViewPotentialMatches.Tag;
                Guid pupGuid = (Guid)e.Item.Tag;
                CTFMatchingPupilInformation matchingPupilInfo = m_DataSource[ctfGuid].GetMatchingPupilByGUID(pupGuid);
                if (matchingPupilInfo != null)
                {
                    CTFPupilErrorInformation errorInfo = m_DataSource[ctfGuid].CollectErrorInformationForMatchingPupil(matchingPupilInfo);
                    if (errorInfo != null)
                        e.Item.ToolTipText = String.Format(m_BasicDetailsStructure, 
                                                            errorInfo.UPN, 
                                                            errorInfo.FormerUPN,
                                                            errorInfo.Surname,
                                                            errorInfo.Forename,
                                                            errorInfo.DateOfBirth.ToShortDateString(),
                                                            errorInfo.Gender,
                                                            errorInfo.ErrorMessege.Trim());

                    else
                        e.Item.ToolTipText = String.Format(m_BasicDetailsStructure,
                                                        matchingPupilInfo.UPN,
                                                        matchingPupilInfo.FormerUPN,
                                                        matchingPupilInfo.Surname,
                                                        matchingPupilInfo.Forename,
                                                        matchingPupilInfo.DateOfBirth.ToShortDateString(),
                                                        matchingPupilInfo.Gender,
                                                        matchingPupilInfo.ErrorMessege);
                }
            }
        }

        /// <summary>
        /// Double-clicking an entry in either match list makes that pupil the selected match for
        /// the CTF record in the list's Tag.
        /// </summary>
        private void listView_DoubleClick(object sender, EventArgs e)
        {
            ListView selectedListView = sender as ListView;
            if (selectedListView != null && 
                selectedListView.Tag is Guid && 
                selectedListView.SelectedItems.Count > 0 && 
                selectedListView.SelectedItems[0].Tag is Guid)
            {
                Guid ctfGUID = (Guid)selectedListView.Tag;
                Guid guid = (Guid)selectedListView.SelectedItems[0].Tag;
                CTFMatchingPupilInformation selectedPupil = m_DataSource[ctfGUID].GetMatchingPupilByGUID(guid);

                // Searches all matched records for another CTF pupil already matched to the same
                // person.
                CTFMatchingPupilValueCollection selectedPupilRecordValues =
                    m_DataSource.AllMatchedPupilsCollection.Find(checkPupil => checkPupil.MatchedPupil.Person_ID == selectedPupil.Person_ID &&
                                                                               checkPupil.CTFPupil.GUID != ctfGUID
                    );

                if (selectedPupilRecordValues != null)
                {
                    // The default button is No, so pressing Enter keeps the existing match and
                    // leaves without changes.
                    if (MessageBox.Show(this, String.Format(s_MSG_PUPIL_ALREADY_SELECTED, selectedPupilRecordValues.CTFPupil.CompleteName),
                                        Cache.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                        ==
                        DialogResult.No)
                    {
                        return;
                    }

                    // After confirmation the other record loses its match and its selected-pupil
                    // cell becomes a placeholder.
                    selectedPupilRecordValues.AttachMatch(null, false);
                    TableLayoutPanelCellPosition tableLayoutPanelPosition = ctfMatchingTableLayoutPanelControl.GetRowPossitionFromRowGUID(selectedPupilRecordValues.CTFPupil.GUID);
                    Control removeControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(COLUMN_SELECTED_PUPIL, tableLayoutPanelPosition.Row);

                    if (ctfMatchingTableLayoutPanelControl.Controls.IndexOf(removeControl) > 0)
                    {
                        ctfMatchingTableLayoutPanelControl.Controls.Remove(removeControl);
                        removeControl.Dispose();
                    }

                    setEmptyCell(tableLayoutPanelPosition.Row, COLUMN_SELECTED_PUPIL);
                }

                // Nothing more happens if the record is already matched to this same person.
                if (m_DataSource[ctfGUID].MatchedPupil == null || 
                    m_DataSource[ctfGUID].MatchedPupil.Person_ID != selectedPupil.Person_ID)
                {
                    TableLayoutPanelCellPosition ctfPupilTableLayoutPanelPosition = ctfMatchingTableLayoutPanelControl.GetRowPossitionFromRowGUID(ctfGUID);
                    Control removeControl = ctfMatchingTableLayoutPanelControl.GetControlFromPosition(COLUMN_SELECTED_PUPIL, ctfPupilTableLayoutPanelPosition.Row);
                    // Records the column of the current selection so the highlight can be carried
                    // over to the new button.
                    TableLayoutPanelCellPosition oldPos = ctfMatchingTableLayoutPanelControl.GetCellPosition(ctfMatchingTableLayoutPanelControl.SelectedControl);

                    if (ctfMatchingTableLayoutPanelControl.Controls.IndexOf(removeControl) > 0)
                    {
                        ctfMatchingTableLayoutPanelControl.Controls.Remove(removeControl);
                        removeControl.Dispose();
                    }

                    // The match is attached before the new button is built, so the data and the
                    // cell agree.
                    m_DataSource[ctfGUID].AttachMatch(selectedPupil, false);
                    CTFMatchingPupilIndicatorButtonControl ctfPupilInformationButton =
                        new CTFMatchingPupilIndicatorButtonControl(getIndicatorButtonControlType(CTFEnumRecordStatus.MatchedPupil, selectedPupil.IsOnRoll),
                                                                   new string[]
                                                                       {
                                                                           string.Format("    {0}", selectedPupil.CompleteName
                                                                               )
                                                                       }
                        );
                    setControlInCell(ctfMatchingTableLayoutPanelControl, ctfPupilInformationButton, ctfPupilTableLayoutPanelPosition.Row, COLUMN_SELECTED_PUPIL, control_Click);

                    // If the selected-pupil cell was the selected control it is replaced as such;
                    // otherwise the new button only gets a 2-pixel border.
                    if (oldPos.Column == COLUMN_SELECTED_PUPIL)
                    {
                        ctfMatchingTableLayoutPanelControl.SelectedControl = ctfPupilInformationButton;
                    }
                    else
                    {
                        ctfPupilInformationButton.FlatAppearance.BorderSize = 2;
                    }

                    // Refreshes the lower panels with the new match.
                    setPupilDetails(ctfGUID, CTFEnumRecordStatus.MatchedPupil);
                }
            }
        }

        /// <summary>
        /// Points the navigation link at the conflicting record picked in the right-hand detail
        /// list, using the CTF GUID in the list's Tag and the record GUID in the item's Tag.
        /// </summary>
        private void ListViewDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ListView && 
                ctfPupilRelatedInformationControl.ListViewDetails.Tag is Guid && 
                ctfPupilRelatedInformationControl.ListViewDetails.SelectedItems.Count > 0 && 
                ctfPupilRelatedInformationControl.ListViewDetails.SelectedItems[0].Tag is Guid)
            {
                Guid guid = (Guid)ctfPupilRelatedInformationControl.ListViewDetails.SelectedItems[0].Tag;
                Guid ctfGuid = (Guid)ctfPupilRelatedInformationControl.ListViewDetails.Tag;
                CTFPupilErrorInformation pupil = m_DataSource[ctfGuid].GetErrorPupilByGUID(guid);

                setNavigationControl(pupil);
            }
        }

        /// <summary>
        /// The link keeps the pupil in Tag for the navigate handlers and is shown only for a pupil
        /// with a positive NavigationID.
        /// </summary>
        private void setNavigationControl(CTFPupilErrorInformation pupil)
        {
            linkLabelNavigate.Tag = pupil;
            linkLabelNavigate.Visible = (pupil != null && pupil.NavigationID > 0);
        }

        /// <summary>
        /// Opens the precision scale popup next to the link; Form_SetPrecision receives the chosen
        /// value.
        /// </summary>
        private void linkLabelScalePrecision_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CTFMatchingPrecisionControl.InvokeScale(
                                                    this, 
                                                    ParentForm,
                                                    linkLabelScalePrecision, 
                                                    DataSource.ScalePrecision,
                                                    Form_SetPrecision);
        }

        /// <summary>
        /// Opens the indicator explanation popup using the same pattern meanings as the cell
        /// tooltips.
        /// </summary>
        private void linkLabelIndicator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CTFMatchingIndicatorInformation.InvokeDetails(
                                                        this,
                                                        ParentForm,
                                                        linkLabelIndicator,
                                                        m_PatternMeanings);
        }

        /// <summary>
        /// Keeps the navigation link 5 pixels left of the splitter; with SplitPosition 538 and a
        /// 51-pixel link it moves to x = 482.
        /// </summary>
        private void splitterResizeLowerPanel_SplitterMoved(object sender, SplitterEventArgs e)
        {
            Splitter splitter = sender as Splitter;
            if (splitter != null)
            {
                linkLabelNavigate.Location = new Point(splitter.SplitPosition - linkLabelNavigate.Width - 5, linkLabelNavigate.Location.Y);
            }
        }

        /// <summary>
        /// Keeps the header table as wide as the body table so their columns stay in step.
        /// </summary>
        private void splitContainerUpper_SplitterMoved(object sender, SplitterEventArgs e)
        {
            headerCTFMatchingTableLayoutPanelControl.Width = ctfMatchingTableLayoutPanelControl.Width;
            headerCTFMatchingTableLayoutPanelControl.Refresh();
        }

        /// <summary>
        /// Sets the header's right padding to the scroll width, doubled when the body shows a
        /// vertical scroll bar, then drops the body's last row and redraws its boundaries.
        /// </summary>
        private void setHeaderFooterBoundaries()
        {
            headerCTFMatchingTableLayoutPanelControl.Padding = new Padding(0, 0, (ctfMatchingTableLayoutPanelControl.VerScrollBar == true ? ctfMatchingTableLayoutPanelControl.VertScrollWidth * 2: ctfMatchingTableLayoutPanelControl.VertScrollWidth) , 2);
            ctfMatchingTableLayoutPanelControl.RemoveRow(ctfMatchingTableLayoutPanelControl.RowCount - 1);
            ctfMatchingTableLayoutPanelControl.AddBoundaries();
        }

        /// <summary>
        /// Re-runs the height calculation whenever display settings change; Refresh subscribes this
        /// handler and Dispose removes it.
        /// </summary>
        private void systemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            autoSize();
        }

        /// <summary>
        /// Sizes the matching area from the primary monitor height and the header's vertical
        /// position within this control, then resizes the surrounding panels, this control and its
        /// parent by the same difference.
        /// </summary>
        private void autoSize()
        {
            Int32 groupBoxHeightOld = groupBoxSelectMatch.Size.Height;
            Control parent = headerCTFMatchingTableLayoutPanelControl.Parent;
            Int32 yLocationOfOUC = headerCTFMatchingTableLayoutPanelControl.Location.Y;
            // Adds the Y offsets of every container between the header and this control; with the
            // designer layout only the header's own 66 remains.
            while (parent != null && !(parent is UserControl))
            {
                yLocationOfOUC += parent.Location.Y;
                parent = parent.Parent;                
            }
            
            yLocationOfOUC += SystemInformation.PrimaryMonitorSize.Height / 16;
            // On a 1080-pixel monitor: 1080/16 = 67, y = 66 + 67 = 133, height = (67 + 5) * (1080
            // - 133) / 100 = 681 in integer arithmetic.
            Int32 groupBoxHeightNew = (SystemInformation.PrimaryMonitorSize.Height / 16 + 5) * (SystemInformation.PrimaryMonitorSize.Height - yLocationOfOUC) / 100;

            // Changes under 10 pixels are ignored, and nothing is resized while the control has no
            // parent.
            if (Math.Abs(groupBoxHeightOld - groupBoxHeightNew) >= 10 && Parent != null)
            {
                groupBoxSelectMatch.Size = new Size(groupBoxSelectMatch.Size.Width, groupBoxHeightNew);
                panelSelectMatch.Size = new Size(panelSelectMatch.Size.Width, panelSelectMatch.Height - (groupBoxHeightOld - groupBoxHeightNew));
                splitContainerUpper.Size = new Size(splitContainerUpper.Size.Width, groupBoxHeightNew);

                // Minimum room needed below the potential list; the panel takes the full new
                // height only when more than this is left below the list's top.
                Int32 detailsGroupBoxHeight = 71;
                panelCTFMatchingDetails.Size = new Size(panelCTFMatchingDetails.Size.Width, 
                                                        groupBoxHeightNew - listViewPotentialMatches.Location.Y > detailsGroupBoxHeight ?
                                                            groupBoxHeightNew:
                                                            listViewPotentialMatches.Size.Height + listViewPotentialMatches.Location.Y);

                // The potential list is stretched to fill the panel only when between 71 and 142
                // pixels remain below its top, otherwise it returns to its designer size of 189 by
                // 142.
                if (panelCTFMatchingDetails.Size.Height - listViewPotentialMatches.Location.Y > detailsGroupBoxHeight &&
                    panelCTFMatchingDetails.Size.Height - listViewPotentialMatches.Location.Y < (detailsGroupBoxHeight * 2))
                {
                    listViewPotentialMatches.Size = new Size(listViewPotentialMatches.Size.Width, panelCTFMatchingDetails.Size.Height - listViewPotentialMatches.Location.Y - 5);
                }
                else
                {
                    listViewPotentialMatches.Size = new Size(189, 142);
                }

                // When the details group no longer fits under the potential list it moves to the
                // lower blank area at y = 10; otherwise it goes back under the list with a
                // 10-pixel gap.
                if((panelCTFMatchingDetails.Size.Height) - (listViewPotentialMatches.Location.Y + listViewPotentialMatches.Size.Height + 3) < groupBoxDetails.Size.Height)
                {
                    groupBoxMatchSelection.Controls.Remove(groupBoxDetails);
                    groupBoxDetails.Location = new Point(groupBoxDetails.Location.X, 10);
                    panelLowerBlankArea.Controls.Add(groupBoxDetails);
                }else
                {
                    panelLowerBlankArea.Controls.Remove(groupBoxDetails);
                    groupBoxDetails.Location = new Point(groupBoxDetails.Location.X, listViewPotentialMatches.Location.Y + listViewPotentialMatches.Size.Height + 10);
                    groupBoxMatchSelection.Controls.Add(groupBoxDetails);
                }

                // This control and its parent shrink or grow by the same amount as the group box;
                // 568 to 681 makes both 113 pixels taller.
                Size = new Size(this.Size.Width, this.Size.Height - (groupBoxHeightOld - groupBoxHeightNew));
                this.Parent.Size = new Size(this.Parent.Size.Width, this.Parent.Height - (groupBoxHeightOld - groupBoxHeightNew));
                setHeaderFooterBoundaries();
            }
        }
        #region Refresh

        /// <summary>
        /// Rebuilds the whole table for the current page; the order matters because
        /// setDefaultsOnRefresh needs the new cells to exist.
        /// </summary>
        public override void Refresh()
        {
            Cursor currentCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            // All existing cells are cleared before autoSize so the layout is recalculated for an
            // empty table.
            ctfMatchingTableLayoutPanelControl.Clear();
            autoSize();
            #region Matching pupils
            if (m_DataSource != null && m_DataSource.PupilReordsGuids.Count > 0)
            {
                // The designer's placeholder row and its style are removed and replaced by one
                // auto-size style before rows are added.
                ctfMatchingTableLayoutPanelControl.RemoveRow(0);
                ctfMatchingTableLayoutPanelControl.RowStyles.RemoveAt(0);
                
                // Layout is suspended while up to 50 rows of five cells are added, then performed
                // once.
                ctfMatchingTableLayoutPanelControl.SuspendLayout();

                RowStyle newStyle = new RowStyle(SizeType.AutoSize);
                ctfMatchingTableLayoutPanelControl.RowStyles.Add(newStyle);

                Int32 rowIndex = 0;

                rowIndex = setMatchingTabRow(rowIndex);
                
                ctfMatchingTableLayoutPanelControl.ResumeLayout();
                ctfMatchingTableLayoutPanelControl.PerformLayout();
                
                ctfMatchingTableLayoutPanelControl.AddBoundaries();

                setHeaderFooterBoundaries();
            }
            #endregion
            // Removing before adding keeps a single subscription to the static event across
            // repeated refreshes.
            SystemEvents.DisplaySettingsChanged -= systemEvents_DisplaySettingsChanged;
            SystemEvents.DisplaySettingsChanged += systemEvents_DisplaySettingsChanged;
            base.Refresh();
            setDefaultsOnRefresh();

            // Puts back the cursor captured on entry, so a caller's cursor survives the wait
            // cursor.
            Cursor = currentCursor;
        }

        #endregion
        
        /// <summary>
        /// Switches the CTF pupil column buttons between on-roll and pre-admission styles without
        /// rebuilding the table, and stores the choice on the data source.
        /// </summary>
        public void VisualRefresh(Boolean isOnRollImport)
        {
            m_DataSource.IsOnRollImport = isOnRollImport;
            List<CTFMatchingPupilIndicatorButtonControl> list = ctfMatchingTableLayoutPanelControl.GetAllControlsFromAColumn(1);
            list.ForEach(
                ctfCntr =>
                ctfCntr.ControlType = isOnRollImport ? CTFMatchingPupilIndicatorButtonControl.ControlTypes.CTFPupil_ImportOnRoll : CTFMatchingPupilIndicatorButtonControl.ControlTypes.CTFPupil_ImportPreadmission
                );
            ctfMatchingTableLayoutPanelControl.Refresh();
        }

        /// <summary>
        /// The clicked popup button carries the chosen precision as an Int32 in Tag; AutoRefresh
        /// subscribers are then told to reload.
        /// </summary>
        public void Form_SetPrecision(Object sender, EventArgs e)
        {
            DataSource.ScalePrecision = (Int32)((System.Windows.Forms.Button)sender).Tag;
            AutoRefresh(sender, e);
        }

        /// <summary>
        /// In Matching mode, focuses the selected cell and scrolls it into view.
        /// </summary>
        public void SelectMatchingScreenControls()
        {
            if (this.m_DataSource.LatestAction == CTFEnumScreenAction.Matching)
            {
                this.ctfMatchingTableLayoutPanelControl.SelectedControl.Select();
                this.ctfMatchingTableLayoutPanelControl.ScrollControlIntoView(ctfMatchingTableLayoutPanelControl.SelectedControl);
            }
        }

        #region Navigation

        /// <summary>
        /// Raised by Navigate(Int32) with the navigation context as sender.
        /// </summary>
        public event EventHandler NavigateToBrowsers;

        /// <summary>
        /// Clears the status message, asks subscribers to open a browser for the given context,
        /// then returns focus to the table.
        /// </summary>
        public void Navigate(Int32 navigationContext)
        {
            Cache.StatusMessage("", UserMessageEventEnum.Complete);
            this.NavigateToBrowsers(navigationContext, new EventArgs());
            this.ctfMatchingTableLayoutPanelControl.Focus();
        }

        /// <summary>
        /// Routes to a single pupil; pre-admission pupils go through the pupil details context with
        /// today's date, others use the given context directly.
        /// </summary>
        public void Navigate(Int32 navigationID, Int32 navigationContext)
        {
            Cache.StatusMessage("", UserMessageEventEnum.Complete);
            ContextMenuLink link = new ContextMenuLink();

            if (navigationContext == NAVIGATION_CONTEXT_PREADMISSION)
            {
                link.ExecuteRecommendedNavigationRoute(NAVIGATION_CONTEXT_PUPIL_DETAILS, navigationID, DateTime.Today, this.GetType(), true);
            }
            else
                link.ExecuteRecommendedNavigationRoute(navigationContext, navigationID, this.GetType(), true);
        }

        /// <summary>
        /// Maps the on-roll flag to the browser context that Navigate expects.
        /// </summary>
        public static Int32 GetNavigationContext(Boolean isOnRoll)
        {
            if (!isOnRoll)
                return NAVIGATION_CONTEXT_PREADMISSION;
            return NAVIGATION_CONTEXT_ONROLL_BROWSER;
        }

        /// <summary>
        /// Builds the right-click menu for the navigation link, whose single item opens the browser
        /// for the linked pupil.
        /// </summary>
        private void setUpContextMenuStripForNavigationLink()
        {
            linkLabelNavigate.ContextMenuStrip = new ContextMenuStrip();
            linkLabelNavigate.ContextMenuStrip.Items.Clear();
            linkLabelNavigate.ContextMenuStrip.Opacity = .85; //make the menu partially transparent
            linkLabelNavigate.ContextMenuStrip.DropShadowEnabled = true; //turn shadows on    

            setToolTip(linkLabelNavigate, s_NAV_TOOLTIP);

            linkLabelNavigate.ContextMenuStrip.Items.AddRange(new ToolStripMenuItem[]{new ToolStripMenuItem("Go to Browser", null,
                                              navigateToBrowser, Keys.B | Keys.Control)});
        }

        /// <summary>
        /// A left click opens the linked pupil; any other button shows the link's context menu.
        /// </summary>
        private void linkLabelNavigate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                navigateToPupil(sender, new EventArgs());
            }
            else
            {
                linkLabelNavigate.ContextMenuStrip.Show();
            }
        }

        /// <summary>
        /// Uses the pupil stored in the link's Tag by setNavigationControl; does nothing when none
        /// is set.
        /// </summary>
        private void navigateToBrowser(object sender, EventArgs e)
        {
            CTFPupilErrorInformation pupil = linkLabelNavigate.Tag as CTFPupilErrorInformation;

            if (pupil != null)
            {
                Navigate(GetNavigationContext(pupil.IsOnRoll));
            }
        }

        private void navigateToPupil(object sender, EventArgs e)
        {
            CTFPupilErrorInformation pupil = linkLabelNavigate.Tag as CTFPupilErrorInformation;

            if (pupil != null)
            {
                Navigate(pupil.NavigationID, GetNavigationContext(pupil.IsOnRoll));
            }
        }

        /// <summary>
        /// Translates a record colour into an indicator pattern; unlisted colours fall back to
        /// yellow, which has no entry in m_PatternMeanings.
        /// </summary>
        public static CTFMatchingLabelIndicatorControl.Pattern MapIndicatorPatternToRecordType(CTFEnumRecordColor colour)
        {
            switch (colour)
            {
                case CTFEnumRecordColor.GreenOnly:
                    return CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternGreen;
                case CTFEnumRecordColor.Green_DefaultedWithAlternatives:
                    return CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternGreenDefaulted;
                case CTFEnumRecordColor.Red:
                    return CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternRed;
                case CTFEnumRecordColor.Red_DefaultedWithAlternatives:
                    return CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternRedDefaulted;
                case CTFEnumRecordColor.Blue:
                    return CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternBlue;
                case CTFEnumRecordColor.Blue_Defaulted_WithAlternatives:
                    return CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternBlueDefaulted;
                case CTFEnumRecordColor.Red_Blue:
                    return CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternBlueRed;
                case CTFEnumRecordColor.Green_Red:
                    return CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternGreenRed;
                default:
                    return CTFMatchingLabelIndicatorControl.Pattern.OneColorPatternYellow;
            }
        }
        #endregion

        /// <summary>
        /// Clearing LatestAction stops setDefaultsOnRefresh from reselecting the old row; the page
        /// decrement then fires AttributeValueChanged, which calls Refresh.
        /// </summary>
        private void buttonPreviousPage_Click(object sender, EventArgs e)
        {
            
                m_DataSource.LatestAction = CTFEnumScreenAction.None;
                ctfMatchingTableLayoutPanelControl.SelectedControl = null;
                m_DataSource.SelectedPupilUPN = String.Empty;
                m_PageNoAttribute.Value -= 1;
        }

        /// <summary>
        /// Same reset as the Previous button; moving from page 1 to 2 makes Refresh show records 50
        /// to 99 (zero-based).
        /// </summary>
        private void buttonNextPage_Click(object sender, EventArgs e)
        {            
                m_DataSource.LatestAction = CTFEnumScreenAction.None;
                ctfMatchingTableLayoutPanelControl.SelectedControl = null;
                m_DataSource.SelectedPupilUPN = String.Empty;
                m_PageNoAttribute.Value += 1;
        }

        /// <summary>
        /// Connected only by setPageDetails, so page changes made while it is detached do not
        /// refresh.
        /// </summary>
        private void m_PageNoAttribute_AttributeValueChanged(object sender, AttributeValueChangedEventArgs args)
        {
            Refresh();
        }
        /// <summary>
        /// Chooses the starting page with the change handler detached, then reattaches it so later
        /// button clicks trigger Refresh.
        /// </summary>
        private void setPageDetails(CTFEnumScreenAction action)
        {
            m_PageNoAttribute.AttributeValueChanged -= m_PageNoAttribute_AttributeValueChanged;

            // Page 1 is used unless the screen is in Matching mode with a remembered selected UPN,
            // in which case the page holding that pupil is found.
            if (action != CTFEnumScreenAction.Matching || m_DataSource.SelectedPupilUPN == String.Empty)
            {
                m_PageNoAttribute.Value = 1;
            }
            else
            {                       
                calculatePage();              
            }

            setToolTip(buttonNextPage, "Next page");
            setToolTip(buttonPreviousPage, "Previous page");

            m_PageNoAttribute.AttributeValueChanged += m_PageNoAttribute_AttributeValueChanged;
        }

        private void setPupilCountInformation()
        {
            // The total counts every record in the collection, not just the current page.
            labelTotal.Text = String.Format(s_Total_Pupil_Info_Structure, m_DataSource.PupilReordsGuids.Count) ;
            labelPageInfo.Text = s_Pupil_Per_Page_Count_Info;
        }

        private void setNextPreviousButtonProperties(Boolean enableNext, Boolean enablePrevious)
            {
                buttonNextPage.Enabled = enableNext;
                buttonPreviousPage.Enabled = enablePrevious;
            }

        /// <summary>
        /// Finds the first record flagged as selected or with the remembered UPN and sets the page
        /// holding it.
        /// </summary>
        private void calculatePage()
        {
            Int32 index = ctfMatchingTableLayoutPanelControl.GetRow(ctfMatchingTableLayoutPanelControl.SelectedControl);
            CTFMatchingPupilValueCollection selectedValues =
                m_DataSource.GetRecordValueList().Find(
                    value => value.CTFPupil.IsSelectedPupil || value.CTFPupil.UPN == m_DataSource.SelectedPupilUPN) ;

            if (selectedValues != null)
            {
                selectedValues.CTFPupil.IsSelectedPupil = true;
                // Zero-based position 74 gives 75 / 50 = 1.5, rounded up to page 2; position 0
                // gives 0.02, rounded up to page 1.
                Double tempCount = (Convert.ToDouble(m_DataSource.GetRecordValueList().IndexOf(selectedValues) + 1) / ROWS_PER_PAGE);
                Double pageTemp = Math.Ceiling(tempCount > 0 ? tempCount : 1);
                m_PageNoAttribute.Value = Convert.ToInt32(pageTemp);
			}
            else
            {
                // With no matching record the first page is shown.
                m_PageNoAttribute.Value = 1;
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaches from the static SystemEvents event, which would otherwise keep a reference
            // to this control after it is disposed.
            SystemEvents.DisplaySettingsChanged -= systemEvents_DisplaySettingsChanged;
            base.Dispose(disposing);
        }

        #endregion

      
    }
}
