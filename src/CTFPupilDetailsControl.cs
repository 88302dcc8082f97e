/*
 * Shows the details of one pupil record as a header label above a two-column list. It is filled
 * through three SetDataSource overloads: no data, error rows keyed by Guid, or name/value pairs
 * for a given button control type. Each overload sets the header text and image, then passes its
 * rows to a setListView overload, which refills the list and sizes the columns from the first row.
 * When the error or detail input is empty, both fall back to the parameterless overload, which
 * shows a single "No data found." row. The detail overload also keeps a plain-text copy of its
 * pairs for DataSourceBasicDetails.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using System.Drawing.Drawing2D;
namespace SYMETRO.UserInterfaces
{
    public class CTFPupilDetailsControl : UserControl
    {
        private static readonly string m_NoData = "No data found.";
        /// <summary>
        /// Holds one "Key: Value" line per pair, each ending in CRLF, from the last detail
        /// SetDataSource call. The other overloads leave it unchanged, so it can still hold an
        /// earlier record's text, and it is null before the first detail call.
        /// </summary>
        private string m_BasicDetails;
        public CTFPupilDetailsControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Gets information about whether child control has information on it or not
        /// </summary>
        public bool NavigatingDataAbsent
        {
            get
            {
                // Data counts as absent when the list is empty or its first row has a blank first
                // column. The no-data row has an empty first column, so that state also reads as
                // absent.
                if (listViewInformation.Items.Count > 0 && listViewInformation.Items[0].Text.Trim().Length > 0)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// Gets the text of only basic details
        /// </summary>
        public string DataSourceBasicDetails
        {
            get { return m_BasicDetails; }
        }
        public ListView ListViewDetails
        {
            get
            {
                return listViewInformation;
            }
        }
        /// <summary>
        /// Sets the data source as with type on roll or Preadmission
        /// </summary>
        public bool IsOnRoll
        {
            // True selects index 1 and false index 0. These are the same icon indices, 114 and 76,
            // that the button control uses for on-roll and pre-admission types, here in the
            // smaller size.
            set { labelType.Image = (value) ? imageList[1] : imageList[0]; }
        }
        /// <summary>
        /// Seta the width for boht columns fo the control, whether there is a need  or not of column "Names"
        /// </summary>
        private void setListViewColumnWidths()
        {
            int nameColumnPercent = 25;
            // The first item is selected so that its first column decides whether a name column is
            // shown. Callers only reach this with at least one row, because empty input is
            // replaced by the no-data row.
            listViewInformation.SelectFirstItem();
            if (listViewInformation.SelectedItems[0].SubItems[0].Text != string.Empty)
            {
                listViewInformation.Columns[0].Text = "Names";
            }
            else
            {
                listViewInformation.Columns[0].Text = string.Empty;
                nameColumnPercent = 5;
            }
            // With a client width of 300, a named first row gives columns of 75 and 225 pixels and
            // an unnamed one gives 15 and 285. Integer division drops any remainder.
            listViewInformation.Columns[0].Width = listViewInformation.ClientRectangle.Width * nameColumnPercent / 100;
            listViewInformation.Columns[1].Width = listViewInformation.ClientRectangle.Width * (100 - nameColumnPercent) / 100;
        }
        #region Setting Data Source and ListView ...
        private void setListView(IEnumerable<string[]> listViewItems)
        {
            listViewInformation.Items.Clear();
            ListViewItem lvItem;
            foreach (string[] dataRow in listViewItems)
            {
                lvItem = new ListViewItem(dataRow);
                listViewInformation.Items.Add(lvItem);
            }
            setListViewColumnWidths();
        }
        /// <summary>
        /// Sets the data in list view from a IEnumerable object list.
        /// </summary>
        /// <param name="listViewItems"></param>
        private void setListView(IEnumerable<KeyValuePair<Guid, string[]>> listViewItems)
        {
            listViewInformation.Items.Clear();
            ListViewItem lvItem;
            foreach (KeyValuePair<Guid, string[]> rowData in listViewItems)
            {
                // Names of zero or one visible character are blanked in the caller's own array.
                // The row then counts as unnamed for the column sizing and the header image below.
                if (rowData.Value[0].Trim().Length <= 1)
                    rowData.Value[0] = string.Empty;
                lvItem = new ListViewItem(rowData.Value);
                lvItem.Tag = rowData.Key;
                listViewInformation.Items.Add(lvItem);
                // The header image is set again for each row, so the last row decides it. A third
                // value of "T" selects the on-roll image and any other value the pre-admission
                // one. A blank name or fewer than three values clears the image.
                if (rowData.Value[0] != string.Empty && rowData.Value.Length >= 3)
                    labelType.Image = (rowData.Value[2] == "T") ? imageList[1] : imageList[0];
                else
                    labelType.Image = null;
            }
            setListViewColumnWidths();
        }
        #endregion
        #region Exposing SetDataSource Methods
        /// <summary>
        /// Sets the data source as empty type
        /// </summary>
        public void SetDataSource()
        {
            labelType.Text = string.Empty;
            labelType.Image = null;
            // The no-data row has an empty name, so the column sizing shrinks the name column to 5
            // percent.
            setListView(new List<string[]> { new string[] { string.Empty, m_NoData } });
            setListViewColumnWidths();
        }
        /// <summary>
        /// Sets the data source as error type
        /// </summary>
        /// <param name="items">A list of error type objects</param>
        public void SetDataSource(List<KeyValuePair<Guid, string[]>> items)
        {
            labelType.Text = "Error found for CTF Pupil";
            // An empty list shows the no-data row instead, with the header text and image cleared.
            if (items.Count > 0)
            {
                setListView(items);
            }
            else
            {
                labelType.Text = string.Empty;
                SetDataSource();
            }
        }
        /// <summary>
        /// Sets the data source as for Pupil Information in List View 
        /// on the basis of tye of control.
        /// </summary>
        /// <param name="displayCollection">A list of KeyValuePair object</param>
        /// <param name="controlType">Control Type</param>
        public void SetDataSource(List<KeyValuePair<string, string>> displayCollection,
            CTFMatchingPupilIndicatorButtonControl.ControlTypes controlType)
        {
            // Reset so the text reflects only this call's pairs. For example, the pairs ("Name",
            // "Ann") and ("Year", "7") give "Name: Ann\r\nYear: 7\r\n".
            m_BasicDetails = string.Empty;
            listViewInformation.Columns[0].Text = string.Empty;
            List<string[]> listViewItems = new List<string[]>();
            displayCollection.ForEach((detail) =>
            {
                listViewItems.Add(new string[] { detail.Key, detail.Value });
                m_BasicDetails += detail.Key + ": " + detail.Value + "\r\n";
            });
            // ControlTypes.None has no case, so for that type the header keeps its previous text
            // and image.
            switch (controlType)
            {
                case CTFMatchingPupilIndicatorButtonControl.ControlTypes.CTFPupil_ImportOnRoll:
                    labelType.Text = "CTF Pupil Details";
                    labelType.Image = imageList[1];
                    break;
                case CTFMatchingPupilIndicatorButtonControl.ControlTypes.CTFPupil_ImportPreadmission:
                    labelType.Text = "CTF Pupil Details";
                    labelType.Image = imageList[0];
                    break;
                case CTFMatchingPupilIndicatorButtonControl.ControlTypes.Preadmission:
                    labelType.Text = "Pre-Admission Pupil Details";
                    labelType.Image = imageList[0];
                    break;
                case CTFMatchingPupilIndicatorButtonControl.ControlTypes.Student:
                    labelType.Text = "Admitted Pupil Details";
                    labelType.Image = imageList[1];
                    break;
                case CTFMatchingPupilIndicatorButtonControl.ControlTypes.MatchedPupilPreadmission:
                    labelType.Text = "Matched Pre-Admission Pupil Details";
                    labelType.Image = imageList[0];
                    break;
                case CTFMatchingPupilIndicatorButtonControl.ControlTypes.MatchedPupilStudent:
                    labelType.Text = "Matched On-Roll Pupil Details";
                    labelType.Image = imageList[1];
                    break;
            }

            // With no pairs, the no-data overload clears the header text and image that the switch
            // just set.
            if (listViewItems.Count > 0)
            {
                setListView(listViewItems);
            }
            else
            {
                SetDataSource();
            }
        }
        #endregion
        /// <summary>
        /// Image List for the lable images in the details lable control
        /// </summary>
        private List<Image> imageList = new List<Image>(new Image[]{ StandardIcons.Get(StandardIcons.IconSizes.smallSize24px).Images[76],
                                                                    StandardIcons.Get(StandardIcons.IconSizes.smallSize24px).Images[114]});

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelCntr;
        private CTFMatchingLabelIndicatorControl labelType;
        private ListView listViewInformation;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderDetails;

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

        /// <summary>
        /// Builds the layout: a panel filling the control holds the header label docked to the top
        /// and the list docked to the bottom. The list uses a details view with single, full-row
        /// selection and non-clickable headers. Layout stays suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCntr = new System.Windows.Forms.Panel();
            this.labelType = new CTFMatchingLabelIndicatorControl();
            this.listViewInformation = new ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDetails = new System.Windows.Forms.ColumnHeader();
            this.panelCntr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCntr
            // 
            this.panelCntr.Controls.Add(this.labelType);
            this.panelCntr.Controls.Add(this.listViewInformation);
            this.panelCntr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCntr.Location = new System.Drawing.Point(0, 0);
            this.panelCntr.Name = "panelCntr";
            this.panelCntr.Size = new System.Drawing.Size(291, 188);
            this.panelCntr.TabIndex = 0;
            // 
            // labelType
            // 
            this.labelType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelType.BottomColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.labelType.DefaultPatternType = CTFMatchingLabelIndicatorControl.Pattern.TwoColorPattern;
            this.labelType.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelType.Location = new System.Drawing.Point(0, 0);
            this.labelType.Margin = new System.Windows.Forms.Padding(3);
            this.labelType.Name = "labelType";
            this.labelType.RowGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.labelType.ShadeColorType = CTFMatchingLabelIndicatorControl.ShadeColor.OneColor;
            this.labelType.Size = new System.Drawing.Size(291, 28);
            this.labelType.TabIndex = 4;
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelType.TopColor = System.Drawing.Color.White;
            // 
            // listViewInformation
            // 
            this.listViewInformation.Attribute = null;
            this.listViewInformation.AutoSort = false;
            this.listViewInformation.BackColor = System.Drawing.Color.Lavender;
            this.listViewInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewInformation.CausesValidation = false;
            this.listViewInformation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderDetails});
            this.listViewInformation.CurrentItem = -1;
            this.listViewInformation.CustomDrawHandler = null;
            this.listViewInformation.Description = "";
            this.listViewInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listViewInformation.DrawAllItems = true;
            this.listViewInformation.FullRowSelect = true;
            this.listViewInformation.GridLines = true;
            this.listViewInformation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewInformation.HideSelection = false;
            this.listViewInformation.Location = new System.Drawing.Point(0, 29);
            this.listViewInformation.MultiSelect = false;
            this.listViewInformation.Name = "listViewInformation";
            this.listViewInformation.NoEdit = false;
            this.listViewInformation.NoUIModify = false;
            this.listViewInformation.ShowItemToolTips = true;
            this.listViewInformation.Size = new System.Drawing.Size(291, 159);
            this.listViewInformation.TabIndex = 3;
            this.listViewInformation.UseCompatibleStateImageBehavior = false;
            this.listViewInformation.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "";
            this.columnHeaderName.Width = 76;
            // 
            // columnHeaderDetails
            // 
            this.columnHeaderDetails.Text = "Details";
            this.columnHeaderDetails.Width = 163;
            // 
            // CTFPupilDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelCntr);
            this.Name = "CTFPupilDetailsControl";
            this.Size = new System.Drawing.Size(291, 188);
            this.panelCntr.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
