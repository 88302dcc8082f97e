/*
 * A Label that shows the selected CTF matching scale as text over a left-to-right gradient
 * background. Setting ColumnSpan stores the value and rewrites Text from PRECISION_TEXT.
 * OnPaintBackground reads ColumnSpan to choose the two gradient colours.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SYMETRO.UserInterfaces
{
    public class CTFMatchingScalePrecisionIndicatorControl : Label
    {
        public static readonly string PRECISION_TEXT = "CTF Matching Screen: Scale {0}.";

        private int m_ColumnSpan = 1;

        private readonly Color m_OneColorPatternGreenPatternTop = System.Drawing.Color.PaleGreen;

        public CTFMatchingScalePrecisionIndicatorControl()
        {
            Margin = new Padding(3);
            Size = new Size(0, 0);
            Dock = DockStyle.Fill;
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = ContentAlignment.MiddleCenter;
            ImageAlign = ContentAlignment.MiddleCenter;
        }// constructor

        public int ColumnSpan
        {
            get { return m_ColumnSpan; }
            set 
            {
                // The value goes into the format string, so 3 gives "CTF Matching Screen: Scale
                // 3.".
                Text = string.Format(PRECISION_TEXT, value);
                m_ColumnSpan = value;
            }// set
        }// ColumnSpan

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            Color HighColor = Color.PaleGreen;
            Color LowColor = Color.PaleGreen;

            // Spans 2, 3 and 4 fade from pale green to yellow. Any other span, including 1, paints
            // plain pale green because both ends stay PaleGreen.
            switch (ColumnSpan)
            { 
                case 2:
                case 3:
                    HighColor = System.Drawing.ColorTranslator.FromHtml("#FFFF66");
                    break;
                case 4:
                    LowColor = m_OneColorPatternGreenPatternTop;
                    HighColor = System.Drawing.ColorTranslator.FromHtml("#FFFF66");
                    break;
            } // switch

            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(Width, 0),
                                                                LowColor, HighColor);
            float[] factors;
            float[] positions;
            // Half of the colour change is reached at 20% of the width: on a 100-pixel label, x=20
            // is midway between LowColor and HighColor.
            factors = new float[3] { 0, 0.5f, 1.0f };
            positions = new float[3] { 0, 0.2f, 1.0f };
            Blend blend = new Blend();
            blend.Factors = factors;
            blend.Positions = positions;
            brush.Blend = blend;
            brush.GammaCorrection = true;

            e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
            // A new brush is built on every paint, sized to the current Width, and disposed here.
            brush.Dispose();
        } // OnPaintBackground
    }
}
