using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYMETRO.UserInterfaces
{
    public class CTFMatchingLabelIndicatorControl : Label
    {
        /// <summary>
        /// Icon and text are both centred, so a pattern's indicator image sits under the text.
        /// </summary>
        public CTFMatchingLabelIndicatorControl() : base() 
        {
            // Setting the default margin, size, dock style, border style and text alignment.
            this.Margin = new Padding(3, 3, 3, 3);
            // Starts at zero size because DockStyle.Fill sizes the label from its parent once it
            // is added.
            this.Size = new Size(0, 0);
            this.Dock = DockStyle.Fill;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.ImageAlign = ContentAlignment.MiddleCenter;
        }

        public CTFMatchingLabelIndicatorControl(Pattern defaultPattern) : this()
        {
            SetDefaultColorPatterns(defaultPattern);
        }

        public CTFMatchingLabelIndicatorControl(Pattern defaultPattern, StandardIcons.IconSizes size)
            : this()
        {
            SetDefaultColorPatterns(defaultPattern, size);
        }


        /// <summary>
        /// This is the only constructor that fills the readonly original colours. SetOriginalColor
        /// restores whatever was captured here.
        /// </summary>
        public CTFMatchingLabelIndicatorControl(ShadeColor pattern, Color topColor, Color bottomColor)
            :this()
        {
           m_ShadeColorPatternType = pattern;
           m_TopColor = topColor;
           m_BottomColor = bottomColor;
           // Captured after the custom colours are assigned, so OriginalTopColor and
           // OriginalBottomColor match the colours passed in.
           m_OrginalTopColor = m_TopColor;
           m_OrginalBottomColor = m_BottomColor;
        }

        /// <summary>
        /// Not readonly: the BlueRed and GreenRed patterns replace it with red, and no other case
        /// resets it.
        /// </summary>
        private Color m_ShadColor = ColorTranslator.FromHtml("#FFFF7F");
        private readonly Color m_OneColorPatternGreenPatternTop = Color.PaleGreen;
        private readonly Color m_OneColorPatternGreenPatternBottom = ColorTranslator.FromHtml("#00CC00");
        private readonly Color m_OneColorPatternRedPatternTop = ColorTranslator.FromHtml("#FF9999");
        private readonly Color m_OneColorPatternRedPatternBottom = ColorTranslator.FromHtml("#FF0000");
        private readonly Color m_OneColorPatternYellowPatternTop = ColorTranslator.FromHtml("#FFF0CC");
        /// <summary>
        /// Used as the diagonal shade colour, not as a top or bottom colour.
        /// </summary>
        private readonly Color m_TwoColorPatternRedShade = ColorTranslator.FromHtml("#FF0000");
        private readonly Color m_OneColorPatternYellowPatternBottom = ColorTranslator.FromHtml("#FFFF44");
        private readonly Color m_OneColorPatternBluePatternTop = ColorTranslator.FromHtml("#99AADD");
        private readonly Color m_OneColorPatternBluePatternBottom = ColorTranslator.FromHtml("#3333FF");
        
        #region Enum And Global Variables
        /// <summary>
        /// Gets or sets the color of the top.
        /// </summary>
        /// <value>The color of the top.</value>
        private Color m_TopColor;

        /// <summary>
        /// Gets or sets the color of the bottom.
        /// </summary>
        /// <value>The color of the bottom.</value>
        private Color m_BottomColor;

        /// <summary>
        /// Gets or sets the default type of the pattern.
        /// </summary>
        /// <value>The default type of the pattern.</value>
        private Pattern m_PatternType;
        
        /// <summary>
        /// Specifies whether TwoColorPattern or OneColorPatteren Should be used
        /// </summary>
        public enum ShadeColor
        {
            NoColor,
            OneColor,
            TwoColor
        }

        /// <summary>
        /// Gets or sets the row GUID.
        /// </summary>
        private Guid m_GUID;

        private readonly Color m_OrginalTopColor;
        private readonly Color m_OrginalBottomColor;

        /// <summary>
        /// This will be used to determine if we 
        /// are to use a default TwoColorPattern or 
        /// oneColorPatern color.  This is how you can set custom colors
        /// </summary>
        private ShadeColor m_ShadeColorPatternType;

        /// <summary>
        /// Setting these does not repaint, unlike SetOneColor.
        /// </summary>
        public System.Drawing.Color TopColor
        {
            get { return m_TopColor; }
            set { m_TopColor = value; }
        }

        public System.Drawing.Color BottomColor
        {
            get { return m_BottomColor; }
            set { m_BottomColor = value; }
        }

        public Color OriginalTopColor
        {
            get { return m_OrginalTopColor; }
        }

        public Color OriginalBottomColor
        {
            get { return m_OrginalBottomColor; }
        }

        /// <summary>
        /// Gets or sets the default type of the pattern.
        /// </summary>
        /// <value>The default type of the pattern.</value>
        public Pattern DefaultPatternType
        {
            get { return m_PatternType; }
            // Assigning a pattern re-applies its colours and icon at the default 32x32 size. It
            // does not trigger a repaint.
            set
            {
                m_PatternType = value;
                SetDefaultColorPatterns(m_PatternType);
            }
        }

        /// <summary>
        /// Sets the type of the shade color.  This is how we can use a custom TwoColor or OneColor shader solution.
        /// </summary>
        /// <value>The type of the shade color.</value>
        public ShadeColor ShadeColorType
        {
            get { return m_ShadeColorPatternType; }
            // Changing only the shade type does not repaint. The new look appears on the next
            // paint.
            set { m_ShadeColorPatternType = value; }
        }

        /// <summary>
        /// Tags the label with the identifier of the row it shows. The label itself does not read
        /// it.
        /// </summary>
        public Guid RowGuid
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        /// <summary>
        /// Specifies the pattern to set the color to.
        /// </summary>
        public enum Pattern
        {
            /// <summary>
            /// Specifies basic pattern 1, Red, Green, Blue Shade
            /// </summary>
            TwoColorPattern,

            /// <summary>
            /// Specifies basic pattern 2, Red, Green, Blue Color
            /// </summary>
            TwoColorPatternRedDefaulted,

            /// <summary>
            /// Specifies BasicPattern2 but with a default shade and a green color
            /// </summary>
            TwoColorPatternGreenDefaulted,

            /// <summary>
            /// Specifies BasicPattern2 but with a default shade and a blue color
            /// </summary>
            TwoColorPatternBlueDefaulted,

            /// <summary>
            /// Specifies BasicPattern2 but with a default shade and a blue-red combination
            /// </summary>
            TwoColorPatternBlueRed,

            /// <summary>
            /// Specifies BasicPattern2 but with a default shade and a green-red combination
            /// </summary>
            TwoColorPatternGreenRed,

            /// <summary>
            /// Specifies pattern 3, OneColorPattern, This only sets the bottom value with the OneColor shade. 
            /// The top color is white.
            /// </summary>
            OneColorPattern,

            /// <summary>
            /// Specifies pattern 3, OneColorPattern, This only sets the bottom value with the OneColor shade. 
            /// The top color is white, Red Shade.
            /// </summary>
            OneColorPatternRed,

            /// <summary>
            /// Specifies pattern 3, OneColorPattern, This only sets the bottom value with the OneColor shade. 
            /// The top color is white, Green Shade.
            /// </summary>
            OneColorPatternGreen,

            /// <summary>
            /// Specifies pattern 3, OneColorPattern, This only sets the bottom value with the OneColor shade. 
            /// The top color is white, Yellow Shade.
            /// </summary>
            OneColorPatternYellow,

            /// <summary>
            /// Specifies pattern 3, OneColorPattern, This only sets the bottom value with the OneColor shade. 
            /// The top color is white, Blue Shade.
            /// </summary>
            OneColorPatternBlue,
        }
        #endregion

        #region OnPaintBackground
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="pevent">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Quality settings are set before any fill so that they apply to both triangles and to
            // the single gradient.
            pevent.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            pevent.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            pevent.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            // Only OneColor paints a plain vertical gradient from TopColor to BottomColor.
            // TwoColor and NoColor both take the diagonal branch, where TopColor is not used.
            if (m_ShadeColorPatternType == ShadeColor.OneColor)
            {
                // GDI+ rejects a gradient rectangle with zero width or height, so painting expects
                // a non-empty client size.
                using (System.Drawing.Drawing2D.LinearGradientBrush gradientBrush =
                    new LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                    m_TopColor,
                    m_BottomColor,
                    LinearGradientMode.Vertical))
                {
                    pevent.Graphics.FillRectangle(gradientBrush,
                                                  new Rectangle(0, 0, this.Width, this.Height));
                }
            }
            else
            {
                // The control is split along the diagonal from (0,0) to (Width,Height). This
                // triangle covers the upper-right half, shading from white to BottomColor. On a
                // 100x40 label its corners are (100,40), (100,0) and (0,0).
                using (System.Drawing.Drawing2D.LinearGradientBrush tempBottom =
                    new LinearGradientBrush(new Rectangle(0, Height, Width, Height),
                    Color.White,
                    m_BottomColor,
                    LinearGradientMode.BackwardDiagonal))
                {
                    pevent.Graphics.FillPolygon(tempBottom,
                                                new Point[]{
		            		(new Point(this.Width, this.Height)),
		            		(new Point(this.Width, 0)),
		            		(new Point(0, 0))});
                }

                // This triangle covers the lower-left half, shading from m_ShadColor to white.
                // Together with the first triangle it fills the whole client area, so the base
                // background is never drawn here.
                using (
                    LinearGradientBrush tempTop =
                        new LinearGradientBrush(new Rectangle(0, Height, Width, Height),
                                                m_ShadColor,
                                                Color.White,
                                                LinearGradientMode.BackwardDiagonal))
                {
                    pevent.Graphics.FillPolygon(tempTop,
                                                new Point[]{
		            		(new Point(this.Width, this.Height)),
		            		(new Point(0, 0)),
		            		(new Point(0, this.Height))});
                }

            }



        }
        #endregion

        /// <summary>
        /// Sets the color of the single.
        /// </summary>
        /// <param name="setBottomColor">Color of the bottom.</param>
        public void SetOneColor(Color setBottomColor)
        {
            // A one-colour custom shade always starts from white at the top. Refresh repaints at
            // once, so the caller needs no Invalidate.
            m_TopColor = Color.White;
            m_BottomColor = setBottomColor;
            m_ShadeColorPatternType = ShadeColor.OneColor;
            Refresh();
        }

        /// <summary>
        /// Sets the original color.
        /// </summary>
        public void SetOriginalColor()
        {
            // Restores the colours only. The shade type and image stay as they are.
            this.m_TopColor = m_OrginalTopColor;
            this.m_BottomColor = m_OrginalBottomColor;
            Refresh();
        }

        /// <summary>
        /// Color Pattern to use.
        /// </summary>
        /// <param name="pattern">Pattern to use.</param>
        public void SetDefaultColorPatterns(Pattern pattern)
        {
            // Pattern-only callers get 32x32 indicator icons.
            SetDefaultColorPatterns(pattern, StandardIcons.IconSizes.Size32x32);
        }


        /// <summary>
        /// Color Pattern to use.
        /// </summary>
        /// <param name="pattern">Pattern to use.</param>
        public void SetDefaultColorPatterns(Pattern pattern, StandardIcons.IconSizes size)
        {
            // The pattern is stored even when no case below matches it.
            m_PatternType = pattern;

            // Each case sets top, bottom, shade type and icon together so that the painted look
            // and the indicator agree. TwoColorPattern, OneColorPattern and any other value fall
            // to default and leave all of these unchanged. None of the cases repaints; the caller
            // or the next paint shows the change.
            switch (m_PatternType)
            {
                case Pattern.OneColorPatternGreen:
                    m_TopColor = m_OneColorPatternGreenPatternTop;
                    m_BottomColor = m_OneColorPatternGreenPatternBottom;
                    m_ShadeColorPatternType = ShadeColor.OneColor;
                    // The icon is picked by casting the ImagesName value to an index into the list
                    // for the requested size.
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorGreen];
                    break;
                case Pattern.OneColorPatternRed:
                    m_TopColor = m_OneColorPatternRedPatternTop;
                    m_BottomColor = m_OneColorPatternRedPatternBottom;
                    m_ShadeColorPatternType = ShadeColor.OneColor;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorRed];
                    break;
                case Pattern.OneColorPatternBlue:
                    m_TopColor = m_OneColorPatternBluePatternTop;
                    m_BottomColor = m_OneColorPatternBluePatternBottom;
                    m_ShadeColorPatternType = ShadeColor.OneColor;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorBlue];
                    break;
                // The Defaulted variants reuse the one-colour palettes but paint diagonally.
                // There, only BottomColor and m_ShadColor show.
                case Pattern.TwoColorPatternGreenDefaulted:
                    m_TopColor = m_OneColorPatternGreenPatternTop;
                    m_BottomColor = m_OneColorPatternGreenPatternBottom;
                    m_ShadeColorPatternType = ShadeColor.TwoColor;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorGreen];
                    break;
                case Pattern.TwoColorPatternRedDefaulted:
                    m_TopColor = m_OneColorPatternRedPatternTop;
                    m_BottomColor = m_OneColorPatternRedPatternBottom;
                    m_ShadeColorPatternType = ShadeColor.TwoColor;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorRed];
                    break;
                case Pattern.TwoColorPatternBlueDefaulted:
                    m_TopColor = m_OneColorPatternBluePatternTop;
                    m_BottomColor = m_OneColorPatternBluePatternBottom;
                    m_ShadeColorPatternType = ShadeColor.TwoColor;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorBlue];
                    break;
                case Pattern.OneColorPatternYellow:
                    m_TopColor = m_OneColorPatternYellowPatternTop;
                    m_BottomColor = m_OneColorPatternYellowPatternBottom;
                    m_ShadeColorPatternType = ShadeColor.OneColor;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorYellow];
                    break;
                case Pattern.TwoColorPatternBlueRed:
                    m_TopColor = m_OneColorPatternBluePatternTop;
                    m_BottomColor = m_OneColorPatternBluePatternBottom;
                    m_ShadeColorPatternType = ShadeColor.TwoColor;
                    // This sets the upper-left diagonal shade to red. It stays red for any later
                    // two-colour pattern on this label.
                    m_ShadColor = m_TwoColorPatternRedShade;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorBlue];
                    break;
                case Pattern.TwoColorPatternGreenRed:
                    m_TopColor = m_OneColorPatternGreenPatternTop;
                    m_BottomColor = m_OneColorPatternGreenPatternBottom;
                    m_ShadeColorPatternType = ShadeColor.TwoColor;
                    m_ShadColor = m_TwoColorPatternRedShade;
                    Image = StandardIcons.Get(size).Images[(int)StandardIcons.ImagesName.IndicatorGreen];
                    break;
                default:
                    break;
            }
        }
    }
}
