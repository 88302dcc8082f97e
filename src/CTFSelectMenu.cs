/*
 * Shows a list of CTF export or import types and lets the user pick one. The constructor builds
 * the controls and calls loadData. loadData asks a new CTFConfiguration to fill HashTableCTFTypes
 * and shows each entry as a row. Select or a double-click copies the chosen row's key and text
 * into the public CTFSelectedType fields and closes the form. Cancel sets IsWindowClosed and
 * closes, leaving both fields as the empty strings loadData set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SYMETRO;
using SYMETRO.Data;
using SYMETRO.UserInterfaces;
using SYMETRO.Processes;
using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces {
    public partial class CTFSelectMenu : System.Windows.Forms.Form{
        #region Members and Constructors
        private SYMETRO.Processes.CTFConfiguration hostedProcess;

        public bool IsWindowClosed { get; set; }

        /// <summary>
        /// Returns a one-element array holding the hosted process class's type name.
        /// </summary>
        public static string[] HostedProcessName() {
            return new string[] { typeof(SYMETRO.Processes.CTFConfiguration).Name};
        }

        public string CTFSelectedTypeCode = "";
        public string CTFSelectedTypeDescription = "";

        // Constructor
        public CTFSelectMenu(string transferData): base(){
            InitializeComponent();
            // This static property turns off the cross-thread control access check for every
            // control in the process, not just this form.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            this.loadData(transferData);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method to load data into Screen
        /// </summary>
        protected internal virtual void loadData(string transferData) {
            //Set Default
            CTFSelectedTypeCode = "";
            CTFSelectedTypeDescription = "";

            //Size the list view
            this.listViewSelects.View = System.Windows.Forms.View.Details;
            this.listViewSelects.FullRowSelect = true;
            this.listViewSelects.Scrollable = true;
            this.listViewSelects.AutoSort = false;
            this.listViewSelects.GridLines = true;
            this.listViewSelects.BeginUpdate();
            this.listViewSelects.Columns.Clear();
            this.listViewSelects.Items.Clear();

            ColumnHeader columnHeader = new System.Windows.Forms.ColumnHeader();
            columnHeader.Text = "Export Type";
            columnHeader.Width = 275;
            listViewSelects.Columns.Add(columnHeader);

            //init Process
            hostedProcess = new SYMETRO.Processes.CTFConfiguration();

            // Only the exact string "export" chooses export types; any other value, including
            // null, loads import types and renames the column to "Import Type".
            if (transferData == "export") {
                this.Text = "Select the CTF export type..";
                hostedProcess.PopulateExportTypes();
            } else {
                this.Text = "Select the CTF import type..";
                hostedProcess.PopulateImportTypes();
                columnHeader.Text = "Import Type";
            }

            //Populate Extracts
            ListViewItem listViewItem;
            // Each row shows the entry's value, and the key goes in Tag so selectCTFTypeandClose
            // can read the code back. Rows appear in the dictionary's enumeration order because
            // AutoSort was switched off above.
            foreach (System.Collections.Generic.KeyValuePair<string, string> pair in hostedProcess.HashTableCTFTypes) {
                listViewItem = new ListViewItem(pair.Value);
                listViewItem.Tag = pair.Key;
                this.listViewSelects.Items.Add(listViewItem);
            }
            this.listViewSelects.EndUpdate();
            // Preselecting the first row lets Select work without a click; with an empty list
            // nothing is selected, so Select only refocuses the form.
            if (this.listViewSelects.Items.Count > 0) {
                this.listViewSelects.Items[0].Selected = true;
            }
        }

        private void buttonSelect_Click(object sender, EventArgs e) {
            if (this.listViewSelects.SelectedItems.Count > 0) {
                selectCTFTypeandClose();
            } else {
                this.Focus();
            }
        }

        /// <summary>
        /// IsWindowClosed is set only here, so callers can tell a cancel apart from a close after a
        /// selection.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            this.IsWindowClosed = true;
            this.Close();
        }

        /// <summary>
        /// Reads the first selected row, so at least one row must be selected when this is called.
        /// </summary>
        private void selectCTFTypeandClose() {
            this.CTFSelectedTypeCode = this.listViewSelects.SelectedItems[0].Tag.ToString();
            this.CTFSelectedTypeDescription = this.listViewSelects.SelectedItems[0].Text;
             this.Close();
        }

        private void listViewSelects_MouseDoubleClick(object sender, MouseEventArgs e) {
            selectCTFTypeandClose();
        }

#endregion
    }
}
