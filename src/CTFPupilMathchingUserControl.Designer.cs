namespace SYMETRO.UserInterfaces
{
    partial class CTFPupilMathchingUserControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.splitContainerUpper = new System.Windows.Forms.SplitContainer();
            this.groupBoxSelectMatch = new GroupBox();
            this.headerCTFMatchingTableLayoutPanelControl = new CTFMatchingTableLayoutPanelControl();
            this.labelTableLayoutSelectedPupil04 = new System.Windows.Forms.Label();
            this.labelTableLayoutOnRollPupil03 = new System.Windows.Forms.Label();
            this.labelTableLayoutPreAdmisionPupil02 = new System.Windows.Forms.Label();
            this.labelTableLayoutCTFPupil01 = new System.Windows.Forms.Label();
            this.linkLabelIndicator = new System.Windows.Forms.LinkLabel();
            this.labelCTFImportInformation = new Label();
            this.panelSelectMatch = new System.Windows.Forms.Panel();
            this.ctfMatchingTableLayoutPanelControl = new CTFMatchingTableLayoutPanelControl();
            this.panelCTFMatchingDetails = new Panel();
            this.groupBoxMatchSelection = new System.Windows.Forms.GroupBox();
            this.groupBoxDetails = new GroupBox();
            this.labelPageInfo = new Label();
            this.buttonPreviousPage = new Button();
            this.buttonNextPage = new Button();
            this.labelTotal = new Label();
            this.linkLabelScalePrecision = new System.Windows.Forms.LinkLabel();
            this.listViewPotentialMatches = new ListView();
            this.columnPotentialMatch = new System.Windows.Forms.ColumnHeader();
            this.listViewPositiveMatch = new ListView();
            this.columnpositiveMatchName = new System.Windows.Forms.ColumnHeader();
            this.columnpositiveMatchImage = new System.Windows.Forms.ColumnHeader();
            this.splitContainerLower = new System.Windows.Forms.SplitContainer();
            this.panelCTFPupilDisplay = new System.Windows.Forms.Panel();
            this.ctfPupilDisplay = new CTFPupilDetailsControl();
            this.panelCTFPupilRelatedInformationDisplay = new System.Windows.Forms.Panel();
            this.panelLowerBlankArea = new Panel();
            this.linkLabelNavigate = new System.Windows.Forms.LinkLabel();
            this.splitterResizeLowerPanel = new System.Windows.Forms.Splitter();
            this.ctfPupilRelatedInformationControl = new CTFPupilDetailsControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerUpper)).BeginInit();
            this.splitContainerUpper.Panel1.SuspendLayout();
            this.splitContainerUpper.Panel2.SuspendLayout();
            this.splitContainerUpper.SuspendLayout();
            this.groupBoxSelectMatch.SuspendLayout();
            this.headerCTFMatchingTableLayoutPanelControl.SuspendLayout();
            this.panelSelectMatch.SuspendLayout();
            this.panelCTFMatchingDetails.SuspendLayout();
            this.groupBoxMatchSelection.SuspendLayout();
            this.groupBoxDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLower)).BeginInit();
            this.splitContainerLower.Panel1.SuspendLayout();
            this.splitContainerLower.Panel2.SuspendLayout();
            this.splitContainerLower.SuspendLayout();
            this.panelCTFPupilDisplay.SuspendLayout();
            this.panelCTFPupilRelatedInformationDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerUpper
            // 
            this.splitContainerUpper.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainerUpper.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerUpper.Location = new System.Drawing.Point(0, 0);
            this.splitContainerUpper.Name = "splitContainerUpper";
            this.splitContainerUpper.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerUpper.Panel1.Controls.Add(this.groupBoxSelectMatch);
            this.splitContainerUpper.Panel2.AutoScroll = true;
            this.splitContainerUpper.Panel2.Controls.Add(this.panelCTFMatchingDetails);
            this.splitContainerUpper.Size = new System.Drawing.Size(1057, 568);
            this.splitContainerUpper.SplitterDistance = 813;
            this.splitContainerUpper.TabIndex = 0;
            this.splitContainerUpper.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerUpper_SplitterMoved);
            // 
            // groupBoxSelectMatch
            // 
            this.groupBoxSelectMatch.AllowShadingWhenParentIsGroupBox = false;
            this.groupBoxSelectMatch.AutoSize = true;
            this.groupBoxSelectMatch.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSelectMatch.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxSelectMatch.BorderWidth = 0;
            this.groupBoxSelectMatch.Controls.Add(this.headerCTFMatchingTableLayoutPanelControl);
            this.groupBoxSelectMatch.Controls.Add(this.labelCTFImportInformation);
            this.groupBoxSelectMatch.Controls.Add(this.panelSelectMatch);
            this.groupBoxSelectMatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSelectMatch.DrawBorder = false;
            this.groupBoxSelectMatch.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.Transparent;
            this.groupBoxSelectMatch.LargeImage = false;
            this.groupBoxSelectMatch.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSelectMatch.Name = "groupBoxSelectMatch";
            this.groupBoxSelectMatch.NoEdit = false;
            this.groupBoxSelectMatch.NoUIModify = false;
            this.groupBoxSelectMatch.OriginalText = "";
            this.groupBoxSelectMatch.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxSelectMatch.Size = new System.Drawing.Size(813, 568);
            this.groupBoxSelectMatch.TabIndex = 0;
            this.groupBoxSelectMatch.TabStop = false;
            this.groupBoxSelectMatch.TitleImage = ButtonImage.None;
            // 
            // headerCTFMatchingTableLayoutPanelControl
            // 
            this.headerCTFMatchingTableLayoutPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerCTFMatchingTableLayoutPanelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.headerCTFMatchingTableLayoutPanelControl.BackColor = System.Drawing.Color.FromArgb(175, 190, 239);
            this.headerCTFMatchingTableLayoutPanelControl.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.headerCTFMatchingTableLayoutPanelControl.ColumnCount = 5;
            this.headerCTFMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.36293F));
            this.headerCTFMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20812F));
            this.headerCTFMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.85787F));
            this.headerCTFMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.71574F));
            this.headerCTFMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.58883F));
            this.headerCTFMatchingTableLayoutPanelControl.Controls.Add(this.labelTableLayoutSelectedPupil04, 4, 0);
            this.headerCTFMatchingTableLayoutPanelControl.Controls.Add(this.labelTableLayoutOnRollPupil03, 3, 0);
            this.headerCTFMatchingTableLayoutPanelControl.Controls.Add(this.labelTableLayoutPreAdmisionPupil02, 2, 0);
            this.headerCTFMatchingTableLayoutPanelControl.Controls.Add(this.labelTableLayoutCTFPupil01, 1, 0);
            this.headerCTFMatchingTableLayoutPanelControl.Controls.Add(this.linkLabelIndicator, 0, 0);
            this.headerCTFMatchingTableLayoutPanelControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.headerCTFMatchingTableLayoutPanelControl.Location = new System.Drawing.Point(3, 66);
            this.headerCTFMatchingTableLayoutPanelControl.Margin = new System.Windows.Forms.Padding(0);
            this.headerCTFMatchingTableLayoutPanelControl.Name = "headerCTFMatchingTableLayoutPanelControl";
            this.headerCTFMatchingTableLayoutPanelControl.Padding = new System.Windows.Forms.Padding(0, 0, 17, 2);
            this.headerCTFMatchingTableLayoutPanelControl.RowCount = 1;
            this.headerCTFMatchingTableLayoutPanelControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerCTFMatchingTableLayoutPanelControl.SelectedControl = null;
            this.headerCTFMatchingTableLayoutPanelControl.Size = new System.Drawing.Size(807, 43);
            this.headerCTFMatchingTableLayoutPanelControl.TabIndex = 10;
            // 
            // labelTableLayoutSelectedPupil04
            // 
            this.labelTableLayoutSelectedPupil04.AutoSize = true;
            this.labelTableLayoutSelectedPupil04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTableLayoutSelectedPupil04.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTableLayoutSelectedPupil04.Location = new System.Drawing.Point(614, 2);
            this.labelTableLayoutSelectedPupil04.Name = "labelTableLayoutSelectedPupil04";
            this.labelTableLayoutSelectedPupil04.Size = new System.Drawing.Size(171, 37);
            this.labelTableLayoutSelectedPupil04.TabIndex = 6;
            this.labelTableLayoutSelectedPupil04.Tag = "Static";
            this.labelTableLayoutSelectedPupil04.Text = "Selected Pupil";
            this.labelTableLayoutSelectedPupil04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTableLayoutOnRollPupil03
            // 
            this.labelTableLayoutOnRollPupil03.AutoSize = true;
            this.labelTableLayoutOnRollPupil03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTableLayoutOnRollPupil03.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTableLayoutOnRollPupil03.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelTableLayoutOnRollPupil03.Location = new System.Drawing.Point(435, 2);
            this.labelTableLayoutOnRollPupil03.Name = "labelTableLayoutOnRollPupil03";
            this.labelTableLayoutOnRollPupil03.Size = new System.Drawing.Size(171, 37);
            this.labelTableLayoutOnRollPupil03.TabIndex = 5;
            this.labelTableLayoutOnRollPupil03.Tag = "Static";
            this.labelTableLayoutOnRollPupil03.Text = "Admitted Pupil";
            this.labelTableLayoutOnRollPupil03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTableLayoutPreAdmisionPupil02
            // 
            this.labelTableLayoutPreAdmisionPupil02.AutoSize = true;
            this.labelTableLayoutPreAdmisionPupil02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTableLayoutPreAdmisionPupil02.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTableLayoutPreAdmisionPupil02.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelTableLayoutPreAdmisionPupil02.Location = new System.Drawing.Point(247, 2);
            this.labelTableLayoutPreAdmisionPupil02.Name = "labelTableLayoutPreAdmisionPupil02";
            this.labelTableLayoutPreAdmisionPupil02.Size = new System.Drawing.Size(180, 37);
            this.labelTableLayoutPreAdmisionPupil02.TabIndex = 4;
            this.labelTableLayoutPreAdmisionPupil02.Tag = "Static";
            this.labelTableLayoutPreAdmisionPupil02.Text = "Pre-Admission Pupil";
            this.labelTableLayoutPreAdmisionPupil02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTableLayoutCTFPupil01
            // 
            this.labelTableLayoutCTFPupil01.AutoSize = true;
            this.labelTableLayoutCTFPupil01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTableLayoutCTFPupil01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTableLayoutCTFPupil01.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelTableLayoutCTFPupil01.Location = new System.Drawing.Point(72, 2);
            this.labelTableLayoutCTFPupil01.Name = "labelTableLayoutCTFPupil01";
            this.labelTableLayoutCTFPupil01.Size = new System.Drawing.Size(167, 37);
            this.labelTableLayoutCTFPupil01.TabIndex = 3;
            this.labelTableLayoutCTFPupil01.Tag = "Static";
            this.labelTableLayoutCTFPupil01.Text = "CTF Pupil";
            this.labelTableLayoutCTFPupil01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelIndicator
            // 
            this.linkLabelIndicator.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelIndicator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelIndicator.LinkColor = System.Drawing.Color.Black;
            this.linkLabelIndicator.Location = new System.Drawing.Point(5, 2);
            this.linkLabelIndicator.Name = "linkLabelIndicator";
            this.linkLabelIndicator.Size = new System.Drawing.Size(59, 37);
            this.linkLabelIndicator.TabIndex = 1;
            this.linkLabelIndicator.TabStop = true;
            this.linkLabelIndicator.Tag = "Static";
            this.linkLabelIndicator.Text = "Indicator";
            this.linkLabelIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelIndicator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelIndicator_LinkClicked);
            // 
            // labelCTFImportInformation
            // 
            this.labelCTFImportInformation.BackColor = System.Drawing.Color.Transparent;
            this.labelCTFImportInformation.ForeColor = System.Drawing.Color.Black;
            this.labelCTFImportInformation.Location = new System.Drawing.Point(6, -5);
            this.labelCTFImportInformation.Name = "labelCTFImportInformation";
            this.labelCTFImportInformation.NoAlign = false;
            this.labelCTFImportInformation.NoEdit = false;
            this.labelCTFImportInformation.NoUIModify = false;
            this.labelCTFImportInformation.OriginalText = "Condition";
            this.labelCTFImportInformation.Size = new System.Drawing.Size(654, 62);
            this.labelCTFImportInformation.TabIndex = 9;
            this.labelCTFImportInformation.Text = "Condition";
            this.labelCTFImportInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSelectMatch
            // 
            this.panelSelectMatch.AutoScroll = true;
            this.panelSelectMatch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSelectMatch.Controls.Add(this.ctfMatchingTableLayoutPanelControl);
            this.panelSelectMatch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSelectMatch.Location = new System.Drawing.Point(3, 108);
            this.panelSelectMatch.Name = "panelSelectMatch";
            this.panelSelectMatch.Size = new System.Drawing.Size(807, 457);
            this.panelSelectMatch.TabIndex = 8;
            // 
            // ctfMatchingTableLayoutPanelControl
            // 
            this.ctfMatchingTableLayoutPanelControl.AutoScroll = true;
            this.ctfMatchingTableLayoutPanelControl.AutoSize = true;
            this.ctfMatchingTableLayoutPanelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ctfMatchingTableLayoutPanelControl.BackColor = System.Drawing.Color.FromArgb(175, 190, 239);
            this.ctfMatchingTableLayoutPanelControl.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.ctfMatchingTableLayoutPanelControl.ColumnCount = 5;
            this.ctfMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.373353F));
            this.ctfMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.25591F));
            this.ctfMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.94787F));
            this.ctfMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.90666F));
            this.ctfMatchingTableLayoutPanelControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.51621F));
            this.ctfMatchingTableLayoutPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctfMatchingTableLayoutPanelControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ctfMatchingTableLayoutPanelControl.Location = new System.Drawing.Point(0, 0);
            this.ctfMatchingTableLayoutPanelControl.Margin = new System.Windows.Forms.Padding(0);
            this.ctfMatchingTableLayoutPanelControl.Name = "ctfMatchingTableLayoutPanelControl";
            this.ctfMatchingTableLayoutPanelControl.Padding = new System.Windows.Forms.Padding(0, 0, 17, 17);
            this.ctfMatchingTableLayoutPanelControl.RowCount = 1;
            this.ctfMatchingTableLayoutPanelControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ctfMatchingTableLayoutPanelControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 438F));
            this.ctfMatchingTableLayoutPanelControl.SelectedControl = null;
            this.ctfMatchingTableLayoutPanelControl.Size = new System.Drawing.Size(807, 457);
            this.ctfMatchingTableLayoutPanelControl.TabIndex = 4;
            // 
            // panelCTFMatchingDetails
            // 
            this.panelCTFMatchingDetails.AutoScroll = true;
            this.panelCTFMatchingDetails.Controls.Add(this.groupBoxMatchSelection);
            this.panelCTFMatchingDetails.Location = new System.Drawing.Point(0, 0);
            this.panelCTFMatchingDetails.Name = "panelCTFMatchingDetails";
            this.panelCTFMatchingDetails.Shaded = true;
            this.panelCTFMatchingDetails.Size = new System.Drawing.Size(208, 568);
            this.panelCTFMatchingDetails.TabIndex = 0;
            // 
            // groupBoxMatchSelection
            // 
            this.groupBoxMatchSelection.Controls.Add(this.groupBoxDetails);
            this.groupBoxMatchSelection.Controls.Add(this.linkLabelScalePrecision);
            this.groupBoxMatchSelection.Controls.Add(this.listViewPotentialMatches);
            this.groupBoxMatchSelection.Controls.Add(this.listViewPositiveMatch);
            this.groupBoxMatchSelection.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxMatchSelection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxMatchSelection.Name = "groupBoxMatchSelection";
            this.groupBoxMatchSelection.Size = new System.Drawing.Size(208, 568);
            this.groupBoxMatchSelection.TabIndex = 0;
            this.groupBoxMatchSelection.TabStop = false;
            this.groupBoxMatchSelection.Text = "Match from following:";
            // 
            // groupBoxDetails
            // 
            this.groupBoxDetails.AllowShadingWhenParentIsGroupBox = false;
            this.groupBoxDetails.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxDetails.BorderWidth = 0;
            this.groupBoxDetails.Controls.Add(this.labelPageInfo);
            this.groupBoxDetails.Controls.Add(this.buttonPreviousPage);
            this.groupBoxDetails.Controls.Add(this.buttonNextPage);
            this.groupBoxDetails.Controls.Add(this.labelTotal);
            this.groupBoxDetails.DrawBorder = false;
            this.groupBoxDetails.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.Transparent;
            this.groupBoxDetails.LargeImage = false;
            this.groupBoxDetails.Location = new System.Drawing.Point(13, 319);
            this.groupBoxDetails.Name = "groupBoxDetails";
            this.groupBoxDetails.NoEdit = false;
            this.groupBoxDetails.NoUIModify = false;
            this.groupBoxDetails.OriginalText = "CTF Details:";
            this.groupBoxDetails.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxDetails.Size = new System.Drawing.Size(189, 156);
            this.groupBoxDetails.TabIndex = 10;
            this.groupBoxDetails.TabStop = false;
            this.groupBoxDetails.Text = "CTF Details:";
            this.groupBoxDetails.TitleImage = ButtonImage.None;
            // 
            // labelPageInfo
            // 
            this.labelPageInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelPageInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelPageInfo.Location = new System.Drawing.Point(3, 83);
            this.labelPageInfo.Name = "labelPageInfo";
            this.labelPageInfo.NoAlign = false;
            this.labelPageInfo.NoEdit = false;
            this.labelPageInfo.NoUIModify = false;
            this.labelPageInfo.OriginalText = "information";
            this.labelPageInfo.Size = new System.Drawing.Size(183, 70);
            this.labelPageInfo.TabIndex = 6;
            this.labelPageInfo.Text = "information";
            // 
            // buttonPreviousPage
            // 
            this.buttonPreviousPage.BackColor = System.Drawing.Color.Transparent;
            this.buttonPreviousPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPreviousPage.Location = new System.Drawing.Point(6, 48);
            this.buttonPreviousPage.Name = "buttonPreviousPage";
            this.buttonPreviousPage.NoEdit = false;
            this.buttonPreviousPage.NoUIModify = false;
            this.buttonPreviousPage.OriginalText = "<< Previous ";
            this.buttonPreviousPage.Size = new System.Drawing.Size(75, 23);
            this.buttonPreviousPage.TabIndex = 5;
            this.buttonPreviousPage.Text = "<< Previous ";
            this.buttonPreviousPage.UseVisualStyleBackColor = false;
            this.buttonPreviousPage.Click += new System.EventHandler(this.buttonPreviousPage_Click);
            // 
            // buttonNextPage
            // 
            this.buttonNextPage.BackColor = System.Drawing.Color.Transparent;
            this.buttonNextPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNextPage.Location = new System.Drawing.Point(97, 48);
            this.buttonNextPage.Name = "buttonNextPage";
            this.buttonNextPage.NoEdit = false;
            this.buttonNextPage.NoUIModify = false;
            this.buttonNextPage.OriginalText = "Next >>";
            this.buttonNextPage.Size = new System.Drawing.Size(75, 23);
            this.buttonNextPage.TabIndex = 4;
            this.buttonNextPage.Text = "Next >>";
            this.buttonNextPage.UseVisualStyleBackColor = false;
            this.buttonNextPage.Click += new System.EventHandler(this.buttonNextPage_Click);
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelTotal.Location = new System.Drawing.Point(7, 23);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.NoAlign = false;
            this.labelTotal.NoEdit = false;
            this.labelTotal.NoUIModify = false;
            this.labelTotal.OriginalText = "Total Pupils In CTF File: ";
            this.labelTotal.Size = new System.Drawing.Size(122, 13);
            this.labelTotal.TabIndex = 0;
            this.labelTotal.Text = "Total Pupils In CTF File: ";
            // 
            // linkLabelScalePrecision
            // 
            this.linkLabelScalePrecision.Location = new System.Drawing.Point(23, 123);
            this.linkLabelScalePrecision.Name = "linkLabelScalePrecision";
            this.linkLabelScalePrecision.Size = new System.Drawing.Size(162, 27);
            this.linkLabelScalePrecision.TabIndex = 9;
            this.linkLabelScalePrecision.TabStop = true;
            this.linkLabelScalePrecision.Text = "View CTF Matching Scale For Potential Matches";
            this.linkLabelScalePrecision.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelScalePrecision.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelScalePrecision_LinkClicked);
            // 
            // listViewPotentialMatches
            // 
            this.listViewPotentialMatches.Attribute = null;
            this.listViewPotentialMatches.AutoSort = true;
            this.listViewPotentialMatches.BackColor = System.Drawing.Color.White;
            this.listViewPotentialMatches.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewPotentialMatches.CausesValidation = false;
            this.listViewPotentialMatches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnPotentialMatch});
            this.listViewPotentialMatches.CurrentItem = -1;
            this.listViewPotentialMatches.CustomDrawHandler = null;
            this.listViewPotentialMatches.Description = "";
            this.listViewPotentialMatches.DrawAllItems = false;
            this.listViewPotentialMatches.GridLines = true;
            this.listViewPotentialMatches.Location = new System.Drawing.Point(13, 162);
            this.listViewPotentialMatches.MultiSelect = false;
            this.listViewPotentialMatches.Name = "listViewPotentialMatches";
            this.listViewPotentialMatches.NoEdit = false;
            this.listViewPotentialMatches.NoUIModify = false;
            this.listViewPotentialMatches.ShowItemToolTips = true;
            this.listViewPotentialMatches.Size = new System.Drawing.Size(189, 142);
            this.listViewPotentialMatches.TabIndex = 6;
            this.listViewPotentialMatches.UseCompatibleStateImageBehavior = false;
            this.listViewPotentialMatches.View = System.Windows.Forms.View.Details;
            this.listViewPotentialMatches.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.listViewPotentialMatches_ItemMouseHover);
            this.listViewPotentialMatches.SelectedIndexChanged += new System.EventHandler(this.listViewPotentialMatches_SelectedIndexChanged);
            this.listViewPotentialMatches.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listViewPotentialMatches.LostFocus += new System.EventHandler(this.matchListView_LostFocus);
            // 
            // columnPotentialMatch
            // 
            this.columnPotentialMatch.Text = "Potential Matches";
            this.columnPotentialMatch.Width = 186;
            // 
            // listViewPositiveMatch
            // 
            this.listViewPositiveMatch.Attribute = null;
            this.listViewPositiveMatch.AutoSort = true;
            this.listViewPositiveMatch.BackColor = System.Drawing.Color.LightYellow;
            this.listViewPositiveMatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewPositiveMatch.CausesValidation = false;
            this.listViewPositiveMatch.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnpositiveMatchName});
            this.listViewPositiveMatch.CurrentItem = -1;
            this.listViewPositiveMatch.CustomDrawHandler = null;
            this.listViewPositiveMatch.Description = "";
            this.listViewPositiveMatch.DrawAllItems = false;
            this.listViewPositiveMatch.GridLines = true;
            this.listViewPositiveMatch.Location = new System.Drawing.Point(13, 55);
            this.listViewPositiveMatch.MultiSelect = false;
            this.listViewPositiveMatch.Name = "listViewPositiveMatch";
            this.listViewPositiveMatch.NoEdit = false;
            this.listViewPositiveMatch.NoUIModify = false;
            this.listViewPositiveMatch.ShowItemToolTips = true;
            this.listViewPositiveMatch.Size = new System.Drawing.Size(189, 53);
            this.listViewPositiveMatch.TabIndex = 5;
            this.listViewPositiveMatch.UseCompatibleStateImageBehavior = false;
            this.listViewPositiveMatch.View = System.Windows.Forms.View.Details;
            this.listViewPositiveMatch.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.listViewPositiveMatch_ItemMouseHover);
            this.listViewPositiveMatch.SelectedIndexChanged += new System.EventHandler(this.listViewPositiveMatch_SelectedIndexChanged);
            this.listViewPositiveMatch.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listViewPositiveMatch.LostFocus += new System.EventHandler(this.matchListView_LostFocus);
            // 
            // columnpositiveMatchName
            // 
            this.columnpositiveMatchName.Text = "Positive Match";
            this.columnpositiveMatchName.Width = 186;
            // 
            // splitContainerLower
            // 
            this.splitContainerLower.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainerLower.Location = new System.Drawing.Point(0, 568);
            this.splitContainerLower.Name = "splitContainerLower";
            this.splitContainerLower.Panel1.Controls.Add(this.panelCTFPupilDisplay);
            this.splitContainerLower.Panel2.Controls.Add(this.panelCTFPupilRelatedInformationDisplay);
            this.splitContainerLower.Size = new System.Drawing.Size(1057, 188);
            this.splitContainerLower.SplitterDistance = 271;
            this.splitContainerLower.TabIndex = 1;
            // 
            // panelCTFPupilDisplay
            // 
            this.panelCTFPupilDisplay.Controls.Add(this.ctfPupilDisplay);
            this.panelCTFPupilDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCTFPupilDisplay.Location = new System.Drawing.Point(0, 0);
            this.panelCTFPupilDisplay.Name = "panelCTFPupilDisplay";
            this.panelCTFPupilDisplay.Size = new System.Drawing.Size(271, 188);
            this.panelCTFPupilDisplay.TabIndex = 0;
            // 
            // ctfPupilDisplay
            // 
            this.ctfPupilDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ctfPupilDisplay.BackColor = System.Drawing.Color.Transparent;
            this.ctfPupilDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctfPupilDisplay.Location = new System.Drawing.Point(0, 0);
            this.ctfPupilDisplay.Name = "ctfPupilDisplay";
            this.ctfPupilDisplay.Size = new System.Drawing.Size(271, 188);
            this.ctfPupilDisplay.TabIndex = 1;
            // 
            // panelCTFPupilRelatedInformationDisplay
            // 
            this.panelCTFPupilRelatedInformationDisplay.Controls.Add(this.panelLowerBlankArea);
            this.panelCTFPupilRelatedInformationDisplay.Controls.Add(this.linkLabelNavigate);
            this.panelCTFPupilRelatedInformationDisplay.Controls.Add(this.splitterResizeLowerPanel);
            this.panelCTFPupilRelatedInformationDisplay.Controls.Add(this.ctfPupilRelatedInformationControl);
            this.panelCTFPupilRelatedInformationDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCTFPupilRelatedInformationDisplay.Location = new System.Drawing.Point(0, 0);
            this.panelCTFPupilRelatedInformationDisplay.Name = "panelCTFPupilRelatedInformationDisplay";
            this.panelCTFPupilRelatedInformationDisplay.Size = new System.Drawing.Size(782, 188);
            this.panelCTFPupilRelatedInformationDisplay.TabIndex = 0;
            // 
            // panelLowerBlankArea
            // 
            this.panelLowerBlankArea.AutoScroll = true;
            this.panelLowerBlankArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLowerBlankArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLowerBlankArea.Location = new System.Drawing.Point(541, 0);
            this.panelLowerBlankArea.Name = "panelLowerBlankArea";
            this.panelLowerBlankArea.Shaded = true;
            this.panelLowerBlankArea.Size = new System.Drawing.Size(241, 188);
            this.panelLowerBlankArea.TabIndex = 27;
            // 
            // linkLabelNavigate
            // 
            this.linkLabelNavigate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.linkLabelNavigate.AutoSize = true;
            this.linkLabelNavigate.BackColor = System.Drawing.Color.SeaShell;
            this.linkLabelNavigate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.linkLabelNavigate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.linkLabelNavigate.LinkArea = new System.Windows.Forms.LinkArea(0, 10);
            this.linkLabelNavigate.LinkColor = System.Drawing.SystemColors.WindowText;
            this.linkLabelNavigate.Location = new System.Drawing.Point(455, 9);
            this.linkLabelNavigate.Name = "linkLabelNavigate";
            this.linkLabelNavigate.Size = new System.Drawing.Size(51, 13);
            this.linkLabelNavigate.TabIndex = 26;
            this.linkLabelNavigate.TabStop = true;
            this.linkLabelNavigate.Text = "Edit Pupil";
            this.linkLabelNavigate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNavigate_LinkClicked);
            // 
            // splitterResizeLowerPanel
            // 
            this.splitterResizeLowerPanel.Location = new System.Drawing.Point(538, 0);
            this.splitterResizeLowerPanel.Name = "splitterResizeLowerPanel";
            this.splitterResizeLowerPanel.Size = new System.Drawing.Size(3, 188);
            this.splitterResizeLowerPanel.TabIndex = 23;
            this.splitterResizeLowerPanel.TabStop = false;
            this.splitterResizeLowerPanel.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterResizeLowerPanel_SplitterMoved);
            // 
            // ctfPupilRelatedInformationControl
            // 
            this.ctfPupilRelatedInformationControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ctfPupilRelatedInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.ctfPupilRelatedInformationControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctfPupilRelatedInformationControl.Location = new System.Drawing.Point(0, 0);
            this.ctfPupilRelatedInformationControl.Name = "ctfPupilRelatedInformationControl";
            this.ctfPupilRelatedInformationControl.Size = new System.Drawing.Size(538, 188);
            this.ctfPupilRelatedInformationControl.TabIndex = 22;
            // 
            // CTFPupilMathchingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerLower);
            this.Controls.Add(this.splitContainerUpper);
            this.Name = "CTFPupilMathchingUserControl";
            this.Size = new System.Drawing.Size(1057, 783);
            this.splitContainerUpper.Panel1.ResumeLayout(false);
            this.splitContainerUpper.Panel1.PerformLayout();
            this.splitContainerUpper.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerUpper)).EndInit();
            this.splitContainerUpper.ResumeLayout(false);
            this.groupBoxSelectMatch.ResumeLayout(false);
            this.headerCTFMatchingTableLayoutPanelControl.ResumeLayout(false);
            this.headerCTFMatchingTableLayoutPanelControl.PerformLayout();
            this.panelSelectMatch.ResumeLayout(false);
            this.panelSelectMatch.PerformLayout();
            this.panelCTFMatchingDetails.ResumeLayout(false);
            this.groupBoxMatchSelection.ResumeLayout(false);
            this.groupBoxDetails.ResumeLayout(false);
            this.groupBoxDetails.PerformLayout();
            this.splitContainerLower.Panel1.ResumeLayout(false);
            this.splitContainerLower.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLower)).EndInit();
            this.splitContainerLower.ResumeLayout(false);
            this.panelCTFPupilDisplay.ResumeLayout(false);
            this.panelCTFPupilRelatedInformationDisplay.ResumeLayout(false);
            this.panelCTFPupilRelatedInformationDisplay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerUpper;
        private System.Windows.Forms.SplitContainer splitContainerLower;
        private GroupBox groupBoxSelectMatch;
        private System.Windows.Forms.GroupBox groupBoxMatchSelection;
        private System.Windows.Forms.LinkLabel linkLabelScalePrecision;
        private ListView listViewPotentialMatches;
        private ListView listViewPositiveMatch;
        private System.Windows.Forms.ColumnHeader columnPotentialMatch;
        private System.Windows.Forms.ColumnHeader columnpositiveMatchName;
        private System.Windows.Forms.ColumnHeader columnpositiveMatchImage;
        private System.Windows.Forms.Panel panelCTFPupilDisplay;
        private CTFPupilDetailsControl ctfPupilDisplay;
        private System.Windows.Forms.Panel panelCTFPupilRelatedInformationDisplay;
        private CTFPupilDetailsControl ctfPupilRelatedInformationControl;
        private System.Windows.Forms.Splitter splitterResizeLowerPanel;
        private System.Windows.Forms.Panel panelSelectMatch;
        private CTFMatchingTableLayoutPanelControl ctfMatchingTableLayoutPanelControl;
        private System.Windows.Forms.LinkLabel linkLabelNavigate;
        private Label labelCTFImportInformation;
        private CTFMatchingTableLayoutPanelControl headerCTFMatchingTableLayoutPanelControl;
        private System.Windows.Forms.Label labelTableLayoutSelectedPupil04;
        private System.Windows.Forms.Label labelTableLayoutOnRollPupil03;
        private System.Windows.Forms.Label labelTableLayoutPreAdmisionPupil02;
        private System.Windows.Forms.Label labelTableLayoutCTFPupil01;
        private System.Windows.Forms.LinkLabel linkLabelIndicator;
        private GroupBox groupBoxDetails;
        private Label labelTotal;
        private Button buttonPreviousPage;
        private Button buttonNextPage;
        private Label labelPageInfo;
        private Panel panelCTFMatchingDetails;
        private Panel panelLowerBlankArea;
    }
}
