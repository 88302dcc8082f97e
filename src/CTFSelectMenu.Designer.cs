using SYMETRO.Processes;
namespace SYMETRO.UserInterfaces {
	partial class CTFSelectMenu {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.listViewSelects = new SYMETRO.ListView();
            this.buttonSelect = new SYMETRO.Button();
            this.buttonCancel = new SYMETRO.Button();
            this.SuspendLayout();
            // 
            // listViewSelects
            // 
            this.listViewSelects.Attribute = null;
            this.listViewSelects.AutoSort = true;
            this.listViewSelects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewSelects.CausesValidation = false;
            this.listViewSelects.CurrentItem = -1;
            this.listViewSelects.CustomDrawHandler = null;
            this.listViewSelects.Description = "";
            this.listViewSelects.DrawAllItems = false;
            this.listViewSelects.Location = new System.Drawing.Point(10, 10);
            this.listViewSelects.Name = "listViewSelects";
            this.listViewSelects.NoEdit = false;
            this.listViewSelects.NoUIModify = false;
            this.listViewSelects.Scrollable = false;
            this.listViewSelects.Size = new System.Drawing.Size(278, 181);
            this.listViewSelects.TabIndex = 0;
            this.listViewSelects.UseCompatibleStateImageBehavior = false;
            this.listViewSelects.UserSort = null;
            this.listViewSelects.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSelects_MouseDoubleClick);
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackColor = System.Drawing.Color.Transparent;
            this.buttonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSelect.ImageIndex = 147;
            this.buttonSelect.Location = new System.Drawing.Point(133, 193);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.NoEdit = false;
            this.buttonSelect.NoUIModify = false;
            this.buttonSelect.OriginalText = "&Select";
            this.buttonSelect.Size = new System.Drawing.Size(75, 22);
            this.buttonSelect.TabIndex = 2;
            this.buttonSelect.Text = "&Select";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ImageIndex = 19;
            this.buttonCancel.Location = new System.Drawing.Point(210, 193);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NoEdit = false;
            this.buttonCancel.NoUIModify = false;
            this.buttonCancel.OriginalText = "&Cancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 22);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CTFSelectMenu
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ControlBox = false;
            this.Controls.Add(this.listViewSelects);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CTFSelectMenu";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select the CTF export type..";
            this.ClientSize = new System.Drawing.Size(300, 220);
            this.ResumeLayout(false);

		}

		#endregion

        private ListView listViewSelects;
        private Button buttonSelect;
        private Button buttonCancel;
    }
}
