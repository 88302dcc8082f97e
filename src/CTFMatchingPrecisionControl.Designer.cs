using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace SYMETRO.UserInterfaces
{
	/// <summary>
    /// Selection of the CTF matching scale precision.
	/// </summary>
	public class CTFMatchingPrecisionControl : Form
	{
		[DllImport("user32.dll")]
        private static extern bool AnimateWindow(IntPtr hwnd, int time, int flags);
        [DllImport("User32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        private const Int32 AW_SLIDE = 0x00040000;
        private const Int32 AW_HOR_POSITIVE = 0x00000001;
        private const Int32 AW_HOR_NEGATIVE = 0x00000002;
        private const Int32 AW_BLEND = 0x00080000;
        private const Int32 AW_VER_POSITIVE = 0x00000004;

        private readonly Form m_Parent;
        private Point m_ScreenLocation;
        private static bool m_SetAnimation;

        private System.ComponentModel.IContainer components;
        private CTFMatchingScaleUserControl scale;

        public CTFMatchingPrecisionControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        } // constructor

        public CTFMatchingPrecisionControl(Form cntr, int scalePrecision)
            : this()
        {
            m_Parent = cntr;
            Owner = cntr;
            Opacity = 0.96;
            scale.SelectedScale = scalePrecision;
        } // constructor

        public Point ScreenLocation
        {
            set {m_ScreenLocation = value;}
        } // ScreenLocation

        public int SelectedScale
        {
            get { return scale.SelectedScale; }
        }// SelectedScale

        public event EventHandler SetPrecision
        {
            add
            {
                scale.SetPrecision += buttonSetPrecision_Click;
                scale.SetPrecision += value;
            }// add
            remove 
            {
                scale.SetPrecision -= buttonSetPrecision_Click;
                scale.SetPrecision -= value;
            }// remove
        }// SetPrecision

        /// <summary>
        /// Loading and Painting the form Upon a successfull release
        /// </summary>
        private void CTFMatchingPrecisionControl_Load(object sender, EventArgs e)
        {
            if (m_SetAnimation)
            {
                Location = m_ScreenLocation;
                scale.ButtonSetPrecisionVisibility = false;
                Text += " - Read Only";
                AnimateWindow(Handle, 700, AW_SLIDE | AW_HOR_NEGATIVE);
                ReleaseDC(Handle, m_Parent.Handle);
            }
            else
                StartPosition = FormStartPosition.CenterParent;
        }// CTFMatchingPrecisionControl_Load

        private void buttonSetPrecision_Click(object sender, EventArgs e)
        {
            Close();
        }// buttonSetPrecision_Click

        /// <summary>
        /// Showing the Form even If it is not called from any ActiveForm()
        /// </summary>
        public static int InvokeScale(Control sender, Form parentForm, Control parentControl, int defaultScale,
                                   EventHandler setScaleEvent)
        {
            FormCollection fc = Application.OpenForms;

            foreach (Form frm in fc)
            {
                if (frm.Name == "CTFMatchingPrecisionControl")
                {
                    frm.Focus();
                    return ((CTFMatchingPrecisionControl)frm).SelectedScale;
                }
            }
            CTFMatchingPrecisionControl scalePrecisionDlg = new CTFMatchingPrecisionControl(parentForm, defaultScale);
            if (parentControl != null)
            {
                m_SetAnimation = true;
                Point p = parentControl.Location;
                Control parent = parentControl.Parent;
                while (parent != null && !(parent is GroupBox))
                {
                    p.X = p.X + parent.Location.X;
                    p.Y = p.Y + parent.Location.Y;
                    parent = parent.Parent;
                    m_SetAnimation = true;
                } // while

                p.X -= scalePrecisionDlg.Width + 36;
                p.Y += 20;
                scalePrecisionDlg.ScreenLocation = sender.PointToScreen(p);
            }
            else
            {
                m_SetAnimation = false;
                scalePrecisionDlg.StartPosition = FormStartPosition.CenterParent;
            } // else
            scalePrecisionDlg.SetPrecision += setScaleEvent;
            scalePrecisionDlg.ShowDialog();

            int selectedScale = scalePrecisionDlg.SelectedScale;
            scalePrecisionDlg.Dispose();
            return selectedScale;
        } // InvokeScale

        /// <summary>
        /// Showing the Form even If it is not called from any ActiveForm()
        /// </summary>
        public static int InvokeScale(Form parentForm, int defaultScale,
                                   EventHandler setScaleEvent)
        {
            return InvokeScale(null, parentForm, null, defaultScale, setScaleEvent);
        } // InvokeScale

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				} // if
			} // if
			base.Dispose( disposing );
        } // Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.scale = new SYMETRO.UserInterfaces.CTFMatchingScaleUserControl();
            this.SuspendLayout();
            // 
            // scale
            // 
            this.scale.BackColor = System.Drawing.Color.Transparent;
            this.scale.ButtonSetPrecisionVisibility = true;
            this.scale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scale.Location = new System.Drawing.Point(0, 0);
            this.scale.Name = "scale";
            this.scale.SelectedScale = 1;
            this.scale.Size = new System.Drawing.Size(720, 398);
            this.scale.TabIndex = 0;
            // 
            // CTFMatchingPrecisionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(720, 398);
            this.Controls.Add(this.scale);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CTFMatchingPrecisionControl";
            this.ShowInTaskbar = false;
            this.Text = "CTF Matching Scale";
            this.Load += new System.EventHandler(this.CTFMatchingPrecisionControl_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
