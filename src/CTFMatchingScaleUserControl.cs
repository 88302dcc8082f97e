/*
 * Lets the user choose a matching scale from 1 to 4 by clicking a column of a four-column table,
 * and shows what that scale includes. The chosen scale is held as the column span of labelScale,
 * so the header label stretches over columns 0 to scale-1. A click on a row-1 button or a row-2
 * label sets that span from the clicked column, then recolours the columns and rebuilds the
 * description text. Clicking Set Scale writes the span into the button's Tag. Hiding that button
 * makes the table read-only.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace SYMETRO.UserInterfaces
{
    public partial class CTFMatchingScaleUserControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Appended after the scale texts whatever the scale.
        /// </summary>
        private readonly string NOTE_TEXT = "\r\n\r\nPlease note that Date of Birth and Gender will always be mandatory in the CTF and match the SYMETRO record to be a match.";

        private readonly string SELECTED_PRECISION_TEXT = "\r\nCTF Matching Screen Scale {0}: ";
        private readonly string SELECTED_PRECISION_TEXT_START = "Selecting scale {0} will set the CTF Matching Screen to include:\r\n";

        private readonly string PRECISION_TEXT_1 = "\r\n1. Exact match on Surname, Forename and where middle name in SYMETRO is included in Forename of CTF record ";
        private readonly string PRECISION_TEXT_1_EG = "\r\n    e.g. Forename: Sally-Anne in CTF and Forename: Sally Middle Name: Anne in SYMETRO ";
        private readonly string PRECISION_TEXT_2 = "\r\n    And\r\n\r\n2. Potential match on (Surname, Forename) will include similar Surname and Forename together ";
        private readonly string PRECISION_TEXT_2_EG = "\r\n    e.g. Ben Abbot and Benjamin Abott ";
        private readonly string PRECISION_TEXT_3 = "\r\n    And\r\n\r\n3. Potential match on Surname and Forename will include 'similar' Surname and 'similar' Forename search separately ";
        private readonly string PRECISION_TEXT_3_EG = "\r\n    e.g. Ben Abbot, Bob Abbot or Ben Abbey would all be potential matches if DOB and Gender match that of CTF file ";
        private readonly string PRECISION_TEXT_4 = "\r\n    And\r\n\r\n4. Potential match on Surname and Forename and where the first character is matching ";
        private readonly string PRECISION_TEXT_4_EG = "\r\n    e.g. Any Forename starting with 'B' and any Surname starting with 'A' whose DOB and Gender match CTF will be listed as potential matches ";

        #endregion

        #region Constructors

        public CTFMatchingScaleUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The span is set on the label and in the layout so both stay equal; the layout rejects a
        /// span below 1.
        /// </summary>
        public CTFMatchingScaleUserControl(int scalePrecision)
            : this()
        {
            labelScale.ColumnSpan = scalePrecision;
            tableLayoutPanelMatchingPrecision.SetColumnSpan(labelScale, scalePrecision);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Both the label property and the layout span are written because colouring and text read
        /// labelScale.ColumnSpan. The setter does not recolour or rebuild the text; that happens
        /// only on Load and on a click.
        /// </summary>
        public int SelectedScale
        {
            get
            {
                return labelScale.ColumnSpan;
            }
            set
            {
                labelScale.ColumnSpan = value;
                tableLayoutPanelMatchingPrecision.SetColumnSpan(labelScale, labelScale.ColumnSpan);
            }
        }

        public bool ButtonSetPrecisionVisibility
        {
            get
            {
                return buttonSetPrecision.Visible;
            }
            set
            {
                buttonSetPrecision.Visible = value;
                if (!buttonSetPrecision.Visible)
                {
                    // Focuses the row-1 button of the current scale; for scale 3 that is column 2,
                    // buttonMarkerSimilarSurnameForenameSep.
                    tableLayoutPanelMatchingPrecision.GetControlFromPosition(SelectedScale - 1, 1).Focus();
                }
                disableButtonAndUserAction();
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Subscribers join buttonSetPrecision.Click. buttonSetPrecision_Click was attached in
        /// InitializeComponent during construction, so it runs first and the Tag already holds the
        /// scale when these handlers run.
        /// </summary>
        public event EventHandler SetPrecision
        {
            add
            {
                this.buttonSetPrecision.Click += value;
            }
            remove
            {
                this.buttonSetPrecision.Click -= value;
            }
        }

        /// <summary>
        /// Runs once the control loads, so a scale set through the constructor or SelectedScale
        /// before then is drawn correctly.
        /// </summary>
        private void CTFMatchingScaleUserControl_Load(object sender, EventArgs e)
        {
            setControlColors();
            setPrecisionCriteriaText(labelScale.ColumnSpan);
            buttonSetPrecision.Select();
        }

        private void setControlColors()
        {
            Color backColorTop;
            Color backColorBottom;
            foreach (Control c in this.tableLayoutPanelMatchingPrecision.Controls)
            {
                if (c != this.labelScale)
                {
                    // Columns up to span-1 are highlighted. With span 2, columns 0 and 1 get the
                    // blue and yellow pair, while columns 2 and 3 get BlanchedAlmond and Wheat.
                    backColorTop = this.labelScale.ColumnSpan - 1 >= this.tableLayoutPanelMatchingPrecision.GetColumn(c) ? Color.FromArgb(175, 190, 239) : Color.BlanchedAlmond;
                    backColorBottom = this.labelScale.ColumnSpan - 1 >= this.tableLayoutPanelMatchingPrecision.GetColumn(c) ? ColorTranslator.FromHtml("#FFFF99") : Color.Wheat;
                    // Row-2 indicator labels take the top colour, and row-1 buttons take the
                    // bottom colour. labelScale is skipped above because it is the indicator
                    // itself.
                    if (c is CTFMatchingLabelIndicatorControl)
                    {
                        CTFMatchingLabelIndicatorControl l = (CTFMatchingLabelIndicatorControl)c;
                        l.SetOneColor(backColorTop);
                    }
                    else
                    {
                        c.BackColor = backColorBottom;
                    }
                }
            }
            buttonSetPrecision.BackColor = ColorTranslator.FromHtml("#DEFFCC");
        }

        private void setPrecisionCriteriaText(int colSpan)
        {
            labelSearchCriterias.TextAlign = ContentAlignment.TopLeft;
            // Each level adds its text to the lower ones. Span 1 gives text 1 only, and span 3
            // gives texts 1, 2 and 3. Spans above 4 read as 4, and spans below 2 read as 1.
            this.labelSearchCriterias.Text = String.Format(SELECTED_PRECISION_TEXT, colSpan)
                                             + String.Format(SELECTED_PRECISION_TEXT_START, colSpan)
                                             + PRECISION_TEXT_1 + PRECISION_TEXT_1_EG
                                             + (colSpan > 1 ? PRECISION_TEXT_2 + PRECISION_TEXT_2_EG + (colSpan > 2 ? PRECISION_TEXT_3 + PRECISION_TEXT_3_EG + (colSpan > 3 ? PRECISION_TEXT_4 + PRECISION_TEXT_4_EG : String.Empty) : String.Empty) : String.Empty)
                                             + NOTE_TEXT;
        }

        private void changePrecision_Click(object sender, EventArgs e)
        {
            // Selection changes only while Set Scale is shown; otherwise the click only moves
            // focus back to labelScale.
            if (buttonSetPrecision.Visible)
            {
                // Buttons and labels in the same column give the same scale. Clicking
                // labelPrecisionThree, in column 2, gives scale 3.
                int scale = 1 + this.tableLayoutPanelMatchingPrecision.GetColumn((Control)sender);
                this.tableLayoutPanelMatchingPrecision.SetColumnSpan(this.labelScale, scale);
                this.labelScale.ColumnSpan = scale;
                setControlColors();
                setPrecisionCriteriaText(scale);
            }
            else
            {
                this.labelScale.Focus();
            }
        }

        private void buttonSetPrecision_Click(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Button)sender).Tag = this.labelScale.ColumnSpan;
        }


        private void disableButtonAndUserAction()
        {
            if (!buttonSetPrecision.Visible)
            {
                foreach(Control c in tableLayoutPanelMatchingPrecision.Controls)
                {
                    if(c is System.Windows.Forms.Button)
                    {
                        System.Windows.Forms.Button b = (System.Windows.Forms.Button)c;
                        // Setting hover and press colours to the current BackColor removes all
                        // visual feedback, so the buttons look inert. Their clicks still reach
                        // changePrecision_Click. The colours are copied as they are at the time of
                        // this call.
                        b.FlatAppearance.MouseOverBackColor = b.BackColor;
                        b.FlatAppearance.MouseDownBackColor = b.BackColor;
                    }
                }

                labelScale.Focus();
            }
        }

        #endregion



    }
}
