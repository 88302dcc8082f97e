namespace SYMETRO.UserInterfaces
{
    partial class CTFMatchingScaleUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanelMatchingPrecision = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMarkerSimilarSurnameForenameSep = new System.Windows.Forms.Button();
            this.buttonMarkerSimilarName = new System.Windows.Forms.Button();
            this.labelPrecisionTwo = new SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl();
            this.labelPrecisionThree = new SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl();
            this.labelPrecisionFour = new SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl();
            this.labelPrecisionOne = new SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl();
            this.buttonMarkerSurnameAndForename = new System.Windows.Forms.Button();
            this.labelScale = new SYMETRO.UserInterfaces.CTFMatchingScalePrecisionIndicatorControl();
            this.buttonMarkerFirstChar = new System.Windows.Forms.Button();
            this.panelSearchCriteria = new System.Windows.Forms.Panel();
            this.buttonSetPrecision = new SYMETRO.UserInterfaces.Button();
            this.labelSearchCriterias = new SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl();
            this.panelContainer.SuspendLayout();
            this.tableLayoutPanelMatchingPrecision.SuspendLayout();
            this.panelSearchCriteria.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.tableLayoutPanelMatchingPrecision);
            this.panelContainer.Controls.Add(this.panelSearchCriteria);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(718, 401);
            this.panelContainer.TabIndex = 0;
            // 
            // tableLayoutPanelMatchingPrecision
            // 
            this.tableLayoutPanelMatchingPrecision.ColumnCount = 4;
            this.tableLayoutPanelMatchingPrecision.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatchingPrecision.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatchingPrecision.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatchingPrecision.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.buttonMarkerSimilarSurnameForenameSep, 2, 1);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.buttonMarkerSimilarName, 1, 1);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.labelPrecisionTwo, 1, 2);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.labelPrecisionThree, 2, 2);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.labelPrecisionFour, 3, 2);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.labelPrecisionOne, 0, 2);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.buttonMarkerSurnameAndForename, 0, 1);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.labelScale, 0, 0);
            this.tableLayoutPanelMatchingPrecision.Controls.Add(this.buttonMarkerFirstChar, 3, 1);
            this.tableLayoutPanelMatchingPrecision.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelMatchingPrecision.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelMatchingPrecision.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMatchingPrecision.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMatchingPrecision.Name = "tableLayoutPanelMatchingPrecision";
            this.tableLayoutPanelMatchingPrecision.RowCount = 3;
            this.tableLayoutPanelMatchingPrecision.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelMatchingPrecision.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanelMatchingPrecision.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelMatchingPrecision.Size = new System.Drawing.Size(718, 144);
            this.tableLayoutPanelMatchingPrecision.TabIndex = 11;
            // 
            // buttonMarkerSimilarSurnameForenameSep
            // 
            this.buttonMarkerSimilarSurnameForenameSep.BackColor = System.Drawing.Color.Transparent;
            this.buttonMarkerSimilarSurnameForenameSep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMarkerSimilarSurnameForenameSep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMarkerSimilarSurnameForenameSep.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonMarkerSimilarSurnameForenameSep.Location = new System.Drawing.Point(358, 43);
            this.buttonMarkerSimilarSurnameForenameSep.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMarkerSimilarSurnameForenameSep.Name = "buttonMarkerSimilarSurnameForenameSep";
            this.buttonMarkerSimilarSurnameForenameSep.Size = new System.Drawing.Size(179, 57);
            this.buttonMarkerSimilarSurnameForenameSep.TabIndex = 10;
            this.buttonMarkerSimilarSurnameForenameSep.Text = "Match Similar Surname and Similar Forename Separately ";
            this.buttonMarkerSimilarSurnameForenameSep.UseVisualStyleBackColor = false;
            this.buttonMarkerSimilarSurnameForenameSep.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // buttonMarkerSimilarName
            // 
            this.buttonMarkerSimilarName.BackColor = System.Drawing.Color.Transparent;
            this.buttonMarkerSimilarName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMarkerSimilarName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMarkerSimilarName.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonMarkerSimilarName.Location = new System.Drawing.Point(179, 43);
            this.buttonMarkerSimilarName.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMarkerSimilarName.Name = "buttonMarkerSimilarName";
            this.buttonMarkerSimilarName.Size = new System.Drawing.Size(179, 57);
            this.buttonMarkerSimilarName.TabIndex = 9;
            this.buttonMarkerSimilarName.Text = "Match Similar Surname, Forename";
            this.buttonMarkerSimilarName.UseVisualStyleBackColor = false;
            this.buttonMarkerSimilarName.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // labelPrecisionTwo
            // 
            this.labelPrecisionTwo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPrecisionTwo.BottomColor = System.Drawing.Color.Empty;
            this.labelPrecisionTwo.DefaultPatternType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.Pattern.OneColorPattern;
            this.labelPrecisionTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPrecisionTwo.Location = new System.Drawing.Point(179, 100);
            this.labelPrecisionTwo.Margin = new System.Windows.Forms.Padding(0);
            this.labelPrecisionTwo.Name = "labelPrecisionTwo";
            this.labelPrecisionTwo.RowGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.labelPrecisionTwo.ShadeColorType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.ShadeColor.OneColor;
            this.labelPrecisionTwo.Size = new System.Drawing.Size(179, 44);
            this.labelPrecisionTwo.TabIndex = 7;
            this.labelPrecisionTwo.Text = "2";
            this.labelPrecisionTwo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrecisionTwo.TopColor = System.Drawing.Color.Empty;
            this.labelPrecisionTwo.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // labelPrecisionThree
            // 
            this.labelPrecisionThree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPrecisionThree.BottomColor = System.Drawing.Color.Empty;
            this.labelPrecisionThree.DefaultPatternType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.Pattern.OneColorPattern;
            this.labelPrecisionThree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPrecisionThree.Location = new System.Drawing.Point(358, 100);
            this.labelPrecisionThree.Margin = new System.Windows.Forms.Padding(0);
            this.labelPrecisionThree.Name = "labelPrecisionThree";
            this.labelPrecisionThree.RowGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.labelPrecisionThree.ShadeColorType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.ShadeColor.OneColor;
            this.labelPrecisionThree.Size = new System.Drawing.Size(179, 44);
            this.labelPrecisionThree.TabIndex = 6;
            this.labelPrecisionThree.Text = "3";
            this.labelPrecisionThree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrecisionThree.TopColor = System.Drawing.Color.Empty;
            this.labelPrecisionThree.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // labelPrecisionFour
            // 
            this.labelPrecisionFour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPrecisionFour.BottomColor = System.Drawing.Color.Empty;
            this.labelPrecisionFour.DefaultPatternType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.Pattern.OneColorPattern;
            this.labelPrecisionFour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPrecisionFour.Location = new System.Drawing.Point(537, 100);
            this.labelPrecisionFour.Margin = new System.Windows.Forms.Padding(0);
            this.labelPrecisionFour.Name = "labelPrecisionFour";
            this.labelPrecisionFour.RowGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.labelPrecisionFour.ShadeColorType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.ShadeColor.OneColor;
            this.labelPrecisionFour.Size = new System.Drawing.Size(181, 44);
            this.labelPrecisionFour.TabIndex = 4;
            this.labelPrecisionFour.Text = "4";
            this.labelPrecisionFour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrecisionFour.TopColor = System.Drawing.Color.Empty;
            this.labelPrecisionFour.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // labelPrecisionOne
            // 
            this.labelPrecisionOne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPrecisionOne.BottomColor = System.Drawing.Color.Empty;
            this.labelPrecisionOne.DefaultPatternType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.Pattern.OneColorPattern;
            this.labelPrecisionOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPrecisionOne.Location = new System.Drawing.Point(0, 100);
            this.labelPrecisionOne.Margin = new System.Windows.Forms.Padding(0);
            this.labelPrecisionOne.Name = "labelPrecisionOne";
            this.labelPrecisionOne.RowGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.labelPrecisionOne.ShadeColorType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.ShadeColor.OneColor;
            this.labelPrecisionOne.Size = new System.Drawing.Size(179, 44);
            this.labelPrecisionOne.TabIndex = 3;
            this.labelPrecisionOne.Text = "1";
            this.labelPrecisionOne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrecisionOne.TopColor = System.Drawing.Color.Empty;
            this.labelPrecisionOne.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // buttonMarkerSurnameAndForename
            // 
            this.buttonMarkerSurnameAndForename.BackColor = System.Drawing.Color.Transparent;
            this.buttonMarkerSurnameAndForename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMarkerSurnameAndForename.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMarkerSurnameAndForename.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonMarkerSurnameAndForename.Location = new System.Drawing.Point(0, 43);
            this.buttonMarkerSurnameAndForename.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMarkerSurnameAndForename.Name = "buttonMarkerSurnameAndForename";
            this.buttonMarkerSurnameAndForename.Size = new System.Drawing.Size(179, 57);
            this.buttonMarkerSurnameAndForename.TabIndex = 2;
            this.buttonMarkerSurnameAndForename.Text = "Match Surname and Forename";
            this.buttonMarkerSurnameAndForename.UseVisualStyleBackColor = false;
            this.buttonMarkerSurnameAndForename.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // labelScale
            // 
            this.labelScale.AutoEllipsis = true;
            this.labelScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelScale.ColumnSpan = 1;
            this.labelScale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelScale.Location = new System.Drawing.Point(0, 0);
            this.labelScale.Margin = new System.Windows.Forms.Padding(0);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(179, 43);
            this.labelScale.TabIndex = 0;
            this.labelScale.Text = "CTF Matching Screen: Scale 1.";
            this.labelScale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonMarkerFirstChar
            // 
            this.buttonMarkerFirstChar.BackColor = System.Drawing.Color.Transparent;
            this.buttonMarkerFirstChar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMarkerFirstChar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMarkerFirstChar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonMarkerFirstChar.Location = new System.Drawing.Point(537, 43);
            this.buttonMarkerFirstChar.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMarkerFirstChar.Name = "buttonMarkerFirstChar";
            this.buttonMarkerFirstChar.Size = new System.Drawing.Size(181, 57);
            this.buttonMarkerFirstChar.TabIndex = 1;
            this.buttonMarkerFirstChar.Text = "Match first character of Surname and Forename";
            this.buttonMarkerFirstChar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonMarkerFirstChar.UseVisualStyleBackColor = false;
            this.buttonMarkerFirstChar.Click += new System.EventHandler(this.changePrecision_Click);
            // 
            // panelSearchCriteria
            // 
            this.panelSearchCriteria.Controls.Add(this.buttonSetPrecision);
            this.panelSearchCriteria.Controls.Add(this.labelSearchCriterias);
            this.panelSearchCriteria.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSearchCriteria.Location = new System.Drawing.Point(0, 147);
            this.panelSearchCriteria.Name = "panelSearchCriteria";
            this.panelSearchCriteria.Size = new System.Drawing.Size(718, 254);
            this.panelSearchCriteria.TabIndex = 13;
            // 
            // buttonSetPrecision
            // 
            this.buttonSetPrecision.BackColor = System.Drawing.Color.Transparent;
            this.buttonSetPrecision.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSetPrecision.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonSetPrecision.Location = new System.Drawing.Point(631, 0);
            this.buttonSetPrecision.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSetPrecision.Name = "buttonSetPrecision";
            this.buttonSetPrecision.NoEdit = false;
            this.buttonSetPrecision.NoUIModify = false;
            this.buttonSetPrecision.OriginalText = "Set Scale";
            this.buttonSetPrecision.Size = new System.Drawing.Size(87, 34);
            this.buttonSetPrecision.TabIndex = 2;
            this.buttonSetPrecision.Text = "Set Scale";
            this.buttonSetPrecision.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSetPrecision.UseVisualStyleBackColor = false;
            this.buttonSetPrecision.Click += new System.EventHandler(this.buttonSetPrecision_Click);
            // 
            // labelSearchCriterias
            // 
            this.labelSearchCriterias.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelSearchCriterias.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSearchCriterias.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelSearchCriterias.DefaultPatternType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.Pattern.OneColorPattern;
            this.labelSearchCriterias.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelSearchCriterias.Location = new System.Drawing.Point(0, 0);
            this.labelSearchCriterias.Margin = new System.Windows.Forms.Padding(0);
            this.labelSearchCriterias.Name = "labelSearchCriterias";
            this.labelSearchCriterias.RowGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.labelSearchCriterias.ShadeColorType = SYMETRO.UserInterfaces.CTFMatchingLabelIndicatorControl.ShadeColor.OneColor;
            this.labelSearchCriterias.Size = new System.Drawing.Size(718, 254);
            this.labelSearchCriterias.TabIndex = 7;
            this.labelSearchCriterias.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearchCriterias.TopColor = System.Drawing.Color.White;
            // 
            // CTFMatchingScaleUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.Name = "CTFMatchingScaleUserControl";
            this.Size = new System.Drawing.Size(718, 401);
            this.Load += new System.EventHandler(this.CTFMatchingScaleUserControl_Load);
            this.panelContainer.ResumeLayout(false);
            this.tableLayoutPanelMatchingPrecision.ResumeLayout(false);
            this.panelSearchCriteria.ResumeLayout(false);
            this.ResumeLayout(false);

        }

     
        #endregion

        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Panel panelSearchCriteria;
        private CTFMatchingLabelIndicatorControl labelSearchCriterias;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMatchingPrecision;
        private System.Windows.Forms.Button buttonMarkerSimilarSurnameForenameSep;
        private System.Windows.Forms.Button buttonMarkerSimilarName;
        private CTFMatchingLabelIndicatorControl labelPrecisionThree;
        private CTFMatchingLabelIndicatorControl labelPrecisionFour;
        private CTFMatchingLabelIndicatorControl labelPrecisionOne;
        private System.Windows.Forms.Button buttonMarkerSurnameAndForename;
        private System.Windows.Forms.Button buttonMarkerFirstChar;
        private Button buttonSetPrecision;
        private CTFMatchingScalePrecisionIndicatorControl labelScale;
        private CTFMatchingLabelIndicatorControl labelPrecisionTwo;

    }
}
