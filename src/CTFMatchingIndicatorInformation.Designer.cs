using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SYMETRO.UserInterfaces
{
	/// <summary>
    /// Explanation of CTF Indicators.
    /// Presendtation of the CTF indicators with explenation on the side.
	/// </summary>
	public class CTFMatchingIndicatorInformation : Form
	{
		[DllImport("user32.dll")]
        private static extern bool AnimateWindow(IntPtr hwnd, int time, int flags);
        [DllImport("User32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        private const Int32 AW_HOR_NEGATIVE = 0x00000002;
        private const Int32 AW_BLEND = 0x00080000;

        private Point m_ScreenLocation;
        private readonly Form m_Parent;
        private readonly Dictionary<CTFMatchingLabelIndicatorControl.Pattern, string> m_PatternMeanings =
                                        new Dictionary<CTFMatchingLabelIndicatorControl.Pattern, string>();

		private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelMatchingIndicatorInfo;

		public CTFMatchingIndicatorInformation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        public CTFMatchingIndicatorInformation(Form cntr, Dictionary<CTFMatchingLabelIndicatorControl.Pattern, 
                                               string> collection)
            : this()
        {
            m_Parent = cntr;
            Owner = cntr;
            m_PatternMeanings = collection;
        } // constructor

        public Point ScreenLocation
        {
            set 
            {
                m_ScreenLocation = value;
            } // set
        } // ScreenLocation

        /// <summary>
        /// Loading and Painting the form Upon a successfull release
        /// </summary>
        private void CTFMatchingIndicatorInformation_Load(object sender, EventArgs e)
        {
            Location = m_ScreenLocation;
            AnimateWindow(Handle, 600, AW_HOR_NEGATIVE | AW_BLEND);
            ReleaseDC(Handle, m_Parent.Handle);
            Opacity = 0.97;

            CTFMatchingLabelIndicatorControl indicatorLabel = null;
            int row = 0;
            foreach (CTFMatchingLabelIndicatorControl.Pattern pattern in m_PatternMeanings.Keys)
            {
                indicatorLabel = new CTFMatchingLabelIndicatorControl(pattern, StandardIcons.IconSizes.IconLarge);
                tableLayoutPanelMatchingIndicatorInfo.SetRow(indicatorLabel, row);
                tableLayoutPanelMatchingIndicatorInfo.SetColumn(indicatorLabel, 0);
                tableLayoutPanelMatchingIndicatorInfo.Controls.Add(indicatorLabel);

                indicatorLabel = new CTFMatchingLabelIndicatorControl(CTFMatchingLabelIndicatorControl.ShadeColor.OneColor, 
                                                                      Color.White, Color.Wheat);
                tableLayoutPanelMatchingIndicatorInfo.Controls.Add(indicatorLabel);
                tableLayoutPanelMatchingIndicatorInfo.SetRow(indicatorLabel, row);
                tableLayoutPanelMatchingIndicatorInfo.SetColumn(indicatorLabel, 1);
                indicatorLabel.TextAlign = ContentAlignment.MiddleLeft;
                indicatorLabel.Text = m_PatternMeanings[pattern];
                row++;
            } // for
        } // CTFMatchingIndicatorInformation_Load

        /// <summary>
        /// Showing the Form even If it is not called from any ActiveForm()
        /// </summary>
        public static void InvokeDetails(Control sender, Form parentForm, Control parentControl, 
                                         Dictionary<CTFMatchingLabelIndicatorControl.Pattern, string> patternMeanings)
        {
            FormCollection fc = Application.OpenForms;

            foreach (Form frm in fc)
            {
                if (frm.Name == "CTFMatchingIndicatorInformation")
                {
                    frm.Focus();
                    return;
                }
            }
            CTFMatchingIndicatorInformation informationForm = new CTFMatchingIndicatorInformation(parentForm, patternMeanings);
            Point p = new Point(parentControl.Location.X, parentControl.Location.Y - informationForm.Height);
            Control parent = parentControl.Parent;
            while (!(parent is UserControl))
            {
                p.X = p.X + parent.Location.X;
                p.Y = p.Y + parent.Location.Y;
                parent = parent.Parent;
            }// while

            p.Y += informationForm.Height + parentControl.Height;
            p.X += parentControl.Width;
            informationForm.ScreenLocation = sender.PointToScreen(p);

            informationForm.ShowDialog();
            informationForm.Dispose();
        } // InvokeDetails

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
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanelMatchingIndicatorInfo = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMatchingIndicatorInfo
            // 
            this.tableLayoutPanelMatchingIndicatorInfo.ColumnCount = 2;
            this.tableLayoutPanelMatchingIndicatorInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelMatchingIndicatorInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 566F));
            this.tableLayoutPanelMatchingIndicatorInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelMatchingIndicatorInfo.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelMatchingIndicatorInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMatchingIndicatorInfo.Name = "tableLayoutPanelMatchingIndicatorInfo";
            this.tableLayoutPanelMatchingIndicatorInfo.RowCount = 8;
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelMatchingIndicatorInfo.Size = new System.Drawing.Size(640, 409);
            this.tableLayoutPanelMatchingIndicatorInfo.TabIndex = 0;
            // 
            // CTFMatchingIndicatorInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(658, 426);
            this.Controls.Add(this.tableLayoutPanelMatchingIndicatorInfo);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(674, 462);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(674, 462);
            this.Name = "CTFMatchingIndicatorInformation";
            this.ShowInTaskbar = false;
            this.Text = "CTF Matching Indicators";
            this.Load += new System.EventHandler(this.CTFMatchingIndicatorInformation_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
