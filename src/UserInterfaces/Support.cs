// Holds a stand-in: StandardIcons and CheckBoxListViewImages stand for the program's art with blank images.
using System;
using System.Drawing;
using SWF = System.Windows.Forms;

using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// Watches and validates the bound controls of one screen or dialog.
    /// </summary>
    public class UserInterfaceManager
    {
        private readonly SWF.Control owner;
        /// <summary>
        /// When false, SetUserInputHandler attaches nothing.
        /// </summary>
        private readonly bool runtime;

        public UserInterfaceManager(SWF.Control owner, bool runtime)
        {
            this.owner = owner;
            this.runtime = runtime;
        }

        /// <summary>
        /// Calls the handler whenever the user changes a bound control.
        /// </summary>
        public void SetUserInputHandler(EventHandler handler, bool flag)
        {
            if (runtime)
            {
                hook(owner, handler);
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and subscribes the handler to the change event
        /// matching each control's type. Calling it twice subscribes twice, so the handler then
        /// runs twice for each change.
        /// </summary>
        private static void hook(SWF.Control parent, EventHandler handler)
        {
            foreach (SWF.Control control in parent.Controls)
            {
                if (control is SWF.CheckBox)
                {
                    ((SWF.CheckBox)control).CheckedChanged += handler;
                }
                else if (control is SWF.ComboBox)
                {
                    ((SWF.ComboBox)control).SelectedIndexChanged += handler;
                }
                else if (control is SWF.TextBox)
                {
                    // TextChanged is declared on Control, so no cast is needed here.
                    control.TextChanged += handler;
                }
                else if (control is Grid2)
                {
                    ((Grid2)control).CellValueChanged += handler;
                }
                // The walk does not go inside bound controls, so the children of a composite such
                // as MaintainedListView get no handler of their own.
                if (!(control is ISIMSControl))
                {
                    hook(control, handler);
                }
            }
        }

        /// <summary>
        /// Validates every bound control; the errors in the order of the controls.
        /// </summary>
        public ValidationErrors Validate()
        {
            // The errors are gathered depth-first, in the order of each parent's Controls
            // collection.
            ValidationErrors errors = new ValidationErrors();
            validate(owner, errors);
            return errors;
        }

        private static void validate(SWF.Control parent, ValidationErrors errors)
        {
            foreach (SWF.Control control in parent.Controls)
            {
                ValidationError error = null;
                // This is the unaliased TextBox type, not SWF.TextBox. Because it is tested first,
                // its own ValidateAttribute is used instead of Attribute.Validate.
                if (control is TextBox)
                {
                    error = ((TextBox)control).ValidateAttribute();
                }
                else if (control is ISIMSControl && ((ISIMSControl)control).Attribute != null)
                {
                    // Bound controls without an attribute are skipped.
                    error = ((ISIMSControl)control).Attribute.Validate();
                }
                if (error != null)
                {
                    errors.Add(error);
                }
                // As in hook, the walk stops at bound controls, so their inner controls are never
                // validated separately.
                if (!(control is ISIMSControl))
                {
                    validate(control, errors);
                }
            }
        }
    }

    public static class Utilities
    {
        /// <summary>
        /// Asks whether to save unsaved changes: Yes, No or Cancel.
        /// </summary>
        public static SWF.DialogResult AskUnsavedData()
        {
            // The caption is Cache.ApplicationName; the caller acts on Yes, No or Cancel.
            return SWF.MessageBox.Show("Do you want to save the changes you made?", Cache.ApplicationName,
                SWF.MessageBoxButtons.YesNoCancel, SWF.MessageBoxIcon.Question);
        }
    }

    public static class UserInterfaceConfiguration
    {
        public static bool AutohideBrowsers { get; set; }

        public static Color ControlBackColour
        {
            get { return SystemColors.Control; }
        }

        public static Color EditableControlForeColour
        {
            get { return SystemColors.WindowText; }
        }

        /// <summary>
        /// A fixed colour, unlike the others, which follow the system colours.
        /// </summary>
        public static Color InvalidColour
        {
            get { return Color.MistyRose; }
        }

        public static Color ReadOnlyBackgroundColour
        {
            get { return SystemColors.Control; }
        }
    }

    /// <summary>
    /// The program's icons. The art is not part of this module: each list holds blank images
    /// at the indexes the screens use.
    /// </summary>
    public static class StandardIcons
    {
        public enum IconSizes
        {
            Small,
            smallSize24px,
            mediumSize32px,
            Size32x32,
            IconLarge
        }

        public enum ImagesName
        {
            IndicatorGreen = 115,
            IndicatorRed,
            IndicatorBlue,
            IndicatorYellow
        }

        private static readonly System.Collections.Generic.Dictionary<string, SWF.ImageList> lists = new System.Collections.Generic.Dictionary<string, SWF.ImageList>();

        public static SWF.ImageList Get(IconSizes size)
        {
            // Small maps to 16 pixels, smallSize24px to 24 and IconLarge to 48; mediumSize32px and
            // Size32x32 both map to 32. The 120 images cover indexes 0 to 119, which includes the
            // ImagesName values 115 to 118.
            int pixels = size == IconSizes.Small ? 16 : size == IconSizes.smallSize24px ? 24 : size == IconSizes.IconLarge ? 48 : 32;
            return Blank(120, pixels);
        }

        internal static SWF.ImageList Blank(int count, int pixels)
        {
            // A key such as "120x16" identifies a list. The same instance is returned to every
            // caller that asks for that count and size, so a change made to it is seen everywhere.
            string key = count + "x" + pixels;
            if (lists.ContainsKey(key))
            {
                return lists[key];
            }
            SWF.ImageList list = new SWF.ImageList();
            lists[key] = list;
            // 32-bit depth keeps the alpha channel of the images.
            list.ColorDepth = SWF.ColorDepth.Depth32Bit;
            list.ImageSize = new Size(pixels, pixels);
            for (int i = 0; i < count; i++)
            {
                // A new Bitmap has every pixel zero, so each image is fully transparent.
                list.Images.Add(new Bitmap(pixels, pixels));
            }
            return list;
        }
    }

    public static class CheckBoxListViewImages
    {
        public static SWF.ImageList CreateImageList()
        {
            // 34 images of 16 pixels.
            return StandardIcons.Blank(34, 16);
        }

        internal static SWF.ImageList CreateButtonImageList()
        {
            // 148 images of 16 pixels, shared by every Button.
            return StandardIcons.Blank(148, 16);
        }
    }
}
