// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: the view styles a grid keeps by name.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default
    }

    public enum VertAlignment
    {
        Default,
        Center
    }

    /// <summary>
    /// Which parts of a style are in force.
    /// </summary>
    [Flags]
    public enum StyleOptions
    {
        None = 0,
        StyleEnabled = 1,
        UseBackColor = 2,
        UseDrawEndEllipsis = 4,
        UseDrawFocusRectangle = 8,
        UseFont = 16,
        UseForeColor = 32,
        UseHorzAlignment = 64,
        UseImage = 128,
        UseVertAlignment = 256,
        UseWordWrap = 512
    }

    /// <summary>
    /// A named look for cells. The grid applies the back colour, fore colour and font of the
    /// style a column names (GridColumn.StyleName); the rest is only held.
    /// </summary>
    public class ViewStyle
    {
        public ViewStyle(string name, string parentName, Font font, string backImageName, StyleOptions options,
            bool flag1, bool flag2, bool flag3, HorzAlignment horzAlignment, VertAlignment vertAlignment,
            Image image, Color backColor, Color foreColor)
        {
            Name = name;
            ParentName = parentName;
            Font = font;
            BackImageName = backImageName;
            Options = options;
            Flag1 = flag1;
            Flag2 = flag2;
            Flag3 = flag3;
            HorzAlignment = horzAlignment;
            VertAlignment = vertAlignment;
            Image = image;
            BackColor = backColor;
            ForeColor = foreColor;
        }

        public string Name { get; private set; }
        public string ParentName { get; private set; }
        public Font Font { get; private set; }
        public string BackImageName { get; private set; }
        public StyleOptions Options { get; private set; }
        // Three flags the callers pass without naming them; only held.
        public bool Flag1 { get; private set; }
        public bool Flag2 { get; private set; }
        public bool Flag3 { get; private set; }
        public HorzAlignment HorzAlignment { get; private set; }
        public VertAlignment VertAlignment { get; private set; }
        public Image Image { get; private set; }
        public Color BackColor { get; private set; }
        public Color ForeColor { get; private set; }

        internal bool Uses(StyleOptions option)
        {
            return (Options & StyleOptions.StyleEnabled) != 0 && (Options & option) != 0;
        }
    }

    /// <summary>
    /// The styles of a grid, by name.
    /// </summary>
    public class ViewStyleCollection
    {
        private readonly Dictionary<string, ViewStyle> styles = new Dictionary<string, ViewStyle>();

        internal event EventHandler Changed;

        /// <summary>
        /// Adds the style under the name, replacing one already there.
        /// </summary>
        public void AddReplace(string name, ViewStyle style)
        {
            styles[name ?? ""] = style;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The style of that name, or null.
        /// </summary>
        public ViewStyle this[string name]
        {
            get
            {
                ViewStyle style;
                return name != null && styles.TryGetValue(name, out style) ? style : null;
            }
        }
    }
}
