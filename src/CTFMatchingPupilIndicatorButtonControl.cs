using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// A flat button whose back colour, hover colour and icon all follow its ControlType.
    /// </summary>
    public class CTFMatchingPupilIndicatorButtonControl : Button
    {
        /// <summary>
        /// None and CTFPupil_ImportPreadmission both fall to the default branch of
        /// setControlDetailsAsPerControlType, so they get the same colour and icon.
        /// </summary>
        public enum ControlTypes
        {
            CTFPupil_ImportPreadmission = 0,
            CTFPupil_ImportOnRoll,
            Preadmission,
            Student,
            MatchedPupilStudent,
            MatchedPupilPreadmission,
            None
        }

        /// <summary>
        /// Selection colour. It is also a key in BackHoverColorCollection, so a selected button
        /// still gets a darker hover colour.
        /// </summary>
        private static readonly Color s_SelectionBackColor = ColorTranslator.FromHtml("#FFF98A");
        private static readonly Color s_CustomLightGreen = ColorTranslator.FromHtml("#DEFFCC");
        /// <summary>
        /// Dictionary of BackColor and MouseHoverBackColor, colors is MouseHoverBackcolor is same as BackColor but
        /// DarkerColor, this collection retains the strightforwardness in design of Controls and Performance also.
        /// </summary>
        public static readonly Dictionary<Color, Color> BackHoverColorCollection = new Dictionary<Color, Color>
        {
            {s_SelectionBackColor, ColorTranslator.FromHtml("#FFF870")},
            {s_CustomLightGreen, ColorTranslator.FromHtml("#B3FFB4")},
            {Color.LightYellow, ColorTranslator.FromHtml("#FFDEBA")},
            {Color.Wheat, ColorTranslator.FromHtml("#FFD699")}
        };
        private Color m_ControlColor = Color.Transparent;
        private ControlTypes m_ControlType;
        /// <summary>
        /// Gets or sets the ControlType from the Control Type enum, 
        /// setting the type gets the proper backcolor  and image accroding to the type
        /// Also acts public suppoty to the class.
        /// </summary>
        public ControlTypes ControlType
        {
            get { return m_ControlType; }
            set
            {
                // Recomputes the icon, OriginalBackColor and, unless the button shows the selection,
                // the back and hover colours from the new type, then repaints.
                m_ControlType = value;
                setControlDetailsAsPerControlType();
                if (BackColor != s_SelectionBackColor)
                    BackColor = m_ControlColor;
                Refresh();
            }
        }
        /// <summary>
        /// Exposes the SelectionBackColor to Table layout panel to operate on the selection of 
        /// controls in the table
        /// </summary>
        public static Color SelectionBackColor
        {
            get { return s_SelectionBackColor; }
        }
        /// <summary>
        /// Exposes the original backcolor for the controls depending on its ControlType.
        /// </summary>
        public Color OriginalBackColor
        {
            get { return m_ControlColor; }
        }
        /// <summary>
        /// Overriden Text method
        /// Changes the Text Image Relation if there is too much text.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The switch to ImageBeforeText only ever happens one way. Setting shorter text
                // later keeps the image-before-text layout.
                base.Text = value;
                if (Text.Length > 15)
                    TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }
        /// <summary>
        /// Overridden back colro, again to set max moebility to the code so that ctfControl
        /// takes the color and mouse over colors from this static classes, saves lot f time,
        /// and keeps them gurantees consistency ansd smooth flow in color despite many colro changes
        /// for different types of records.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // Keeps the hover colour paired with the back colour, so callers only need to
                // assign BackColor.
                if (BackHoverColorCollection.ContainsKey(value))
                    FlatAppearance.MouseOverBackColor = BackHoverColorCollection[value];
            }
        }
        /// <summary>
        /// Base constructor sets basic situations and etc.
        /// </summary>
        public CTFMatchingPupilIndicatorButtonControl()
        {
            //Looks and asthetics
            Size = new Size(65, 65);
            // Fill docking lets the table cell decide the real size. The 65x65 size only applies
            // outside a table.
            Dock = DockStyle.Fill;
            ImageAlign = ContentAlignment.TopLeft;
            TextAlign = ContentAlignment.MiddleCenter;
            BackColor = m_ControlColor;

            //General asthetics effects to be displayed.
            FlatStyle = FlatStyle.Flat;
            // Transparent is not a key in the hover table, so the BackColor setter above leaves
            // the hover colour untouched. It is set here explicitly instead.
            FlatAppearance.MouseOverBackColor = m_ControlColor;
        }
        /// <summary>
        /// Second constructor to set control type in one call only
        /// </summary>
        /// <param name="controlType"></param>
        public CTFMatchingPupilIndicatorButtonControl(ControlTypes controlType) : this()
        {
            // Assigning the field directly skips the Refresh that the ControlType setter would
            // trigger during construction.
            m_ControlType = controlType;
            setControlDetailsAsPerControlType();
            if (BackHoverColorCollection.ContainsKey(m_ControlColor))
                FlatAppearance.MouseOverBackColor = BackHoverColorCollection[m_ControlColor];
            BackColor = m_ControlColor;
        }
        /// <summary>
        /// Third constructor to set text as well as image of control on the runtime.
        /// Adding a little complexity to the code after realising that push button does not automatically brodcast
        /// to its child controls their width chnaged, which renders unuseable Text and Image Align Method
        /// Resorting to V complex method to achieve a simple functionality.
        /// </summary>
        /// <param name="controlType">The type of control needed</param>
        /// <param name="datasource">String[] containig data; the 0 position is assigned to Text</param>
        public CTFMatchingPupilIndicatorButtonControl(ControlTypes controlType, string[] datasource)
            : this(controlType)
        {
            // datasource must hold at least one element, or indexing it throws.
            Text = datasource[0];
            // The length check runs before Trim, so a whitespace-only second value still adds an
            // empty label.
            if (datasource.Length > 1 && datasource[1].Length > 0)
            {
                Label detailsLabel = new Label();
                detailsLabel.Text = datasource[1].Trim();
                detailsLabel.AutoSize = true;
                // Image is always set, because every branch of the type switch assigns one. For a
                // 32-pixel icon the label sits at (13, 39), just below the icon.
                detailsLabel.Location = new Point(this.Image.Width / 2 - 3,this.Image.Height + 7);
                Controls.Add(detailsLabel);
            }
        }
        /// <summary>
        /// Depending on the control type sets the image and back color acodingly.
        /// </summary>
        private void setControlDetailsAsPerControlType()
        {
            // Every branch sets both a colour and an icon, so Image is never left null after this
            // call.
            switch (m_ControlType)
            {
                case ControlTypes.CTFPupil_ImportOnRoll:
                    m_ControlColor = s_CustomLightGreen;
                    Image = StandardIcons.Get(StandardIcons.IconSizes.mediumSize32px).Images[114];
                    break;
                case ControlTypes.Preadmission:
                    m_ControlColor = Color.LightYellow;
                    Image = StandardIcons.Get(StandardIcons.IconSizes.mediumSize32px).Images[76];
                    break;
                case ControlTypes.Student:
                    m_ControlColor = Color.LightYellow;
                    Image = StandardIcons.Get(StandardIcons.IconSizes.mediumSize32px).Images[114];
                    break;
                case ControlTypes.MatchedPupilStudent:
                    m_ControlColor = Color.Wheat;
                    Image = StandardIcons.Get(StandardIcons.IconSizes.mediumSize32px).Images[114];
                    break;
                case ControlTypes.MatchedPupilPreadmission:
                    m_ControlColor = Color.Wheat;
                    Image = StandardIcons.Get(StandardIcons.IconSizes.mediumSize32px).Images[76];
                    break;
                // Covers CTFPupil_ImportPreadmission and None.
                default:
                    m_ControlColor = s_CustomLightGreen;
                    Image = StandardIcons.Get(StandardIcons.IconSizes.mediumSize32px).Images[76];
                    break;
            }
        }
    }
}
