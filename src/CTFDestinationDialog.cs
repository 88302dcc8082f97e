/*
 * Edits one alternative destination's code and description in a fixed-size dialog. A caller first
 * passes the entity, the configuration process and a new-or-existing flag to Display. OnLoad then
 * copies each label's text into its text box's description and binds the boxes to the entity's
 * code and description attributes. On OK, the entity's own validation runs first, then the code
 * field's validation, then a uniqueness check against the configuration's destination collection.
 * Any failure posts a status message and keeps the dialog open. Closing rechecks the code when the
 * result is OK and cancels the close if it is invalid.
 */
using System;
using SYMETRO.Entities;
using SYMETRO.Processes;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace SYMETRO.UserInterfaces {
	/// <summary>
	/// Dialog for displaying and editing Alternative Destination
	/// </summary>
	public class CTFDestinationDialog : AbstractDialogWindow {

		/// <summary>
		/// Shown when UniqueDestination returns 1; the next two messages go with returns 2 and 3.
		/// </summary>
		private const string MSG_WARN_DUPLICATE = "Another Alternative Destination with the same code already exists.";
		private const string MSG_WARN_DUPLICATE2 = "The Code entered is not valid as LEA Code and School Code already exists in database.";
		private const string MSG_WARN_DUPLICATE3 = "The Code entered is not valid as LEA Code already exists in the database.";

		private UserInterfaceManager interfaceManager;
		
		#region Controls
		
		private GroupBox groupBoxDestination;
		private Label labelCode;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private TextBox textBoxCode;

		#endregion

		/// <summary>
		/// The entity whose attributes the text boxes are bound to; it stays null until Display is
		/// called.
		/// </summary>
		private SYMETRO.Entities.CTFDestination destlocal;
		private bool flagNewButtonClicked = false;
		private SYMETRO.Processes.CTFConfiguration editProcess;
		/// <summary>
		/// Result of the code box's last ValidateAttribute call; null means the code passed.
		/// </summary>
		private ValidationError codeError;

		private System.ComponentModel.Container components = null;

		// Constructors
		
		/// <summary>
		/// Build the cDestinationDialog for viewing and editing Alternative Destinations.
		/// </summary>
		public CTFDestinationDialog(CTFDestination dest) {
			InitializeComponent();				
		}
		
		/// <summary>
		/// Must be called before the dialog loads, since OnLoad binds the controls to destlocal's
		/// attributes; isNew tells the uniqueness check whether this is a new destination.
		/// </summary>
		public void Display(CTFDestination destparent, SYMETRO.Processes.CTFConfiguration processparent, bool isNew) {
			this.destlocal		 = destparent;
			this.editProcess	 = processparent;
			this.flagNewButtonClicked = isNew;
		}

		public CTFDestinationDialog()  {
			InitializeComponent();				
		}
			

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Control Bindings

		protected override void OnLoad(EventArgs args) {			
			base.OnLoad(args);
			
			this.interfaceManager = new UserInterfaceManager(this, (!base.DesignMode));

			if(!base.DesignMode) {
				interfaceManager.SetUserInputHandler(new EventHandler(userInputHandler), true);						
				// Must run before binding, because bind copies each control's Description onto its
				// attribute.
				setControlDescriptions();
				bindControlsToAttributes();						
				// Runs the handler once so the OK button's state is set before any input arrives.
				userInputHandler(this, EventArgs.Empty);
				this.ActiveControl=this.textBoxCode;	
			}
		}

		#endregion Control Bindings

		#region Windows Form Designer generated code
		
		private void InitializeComponent(){
			this.groupBoxDestination = new GroupBox();
			this.textBoxCode = new TextBox();
			this.textBoxDescription = new TextBox();
			this.labelDescription = new Label();
			this.labelCode = new Label();
			this.groupBoxDestination.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BackColor = System.Drawing.SystemColors.Window;
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(754, 170);
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.SystemColors.Window;
			this.pnlButtons.Location = new System.Drawing.Point(0, 170);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(754, 40);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
			this.btnCancel.Location = new System.Drawing.Point(673, 8);
			this.btnCancel.Name = "btnCancel";
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.Window;
			this.btnOk.Location = new System.Drawing.Point(592, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// statusBar
			// 
			this.statusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.statusBar.Location = new System.Drawing.Point(0, 210);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(754, 22);
			// 
			// panelWorkspace
			// 
			this.panelWorkspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.panelWorkspace.Name = "panelWorkspace";
			this.panelWorkspace.Size = new System.Drawing.Size(754, 210);
			// 
			// groupBoxDestination
			// 
			this.groupBoxDestination.BackColor = System.Drawing.SystemColors.Window;
			this.groupBoxDestination.BorderColor = System.Drawing.Color.Empty;
			this.groupBoxDestination.BorderWidth = 1;
			this.groupBoxDestination.Controls.Add(this.textBoxCode);
			this.groupBoxDestination.Controls.Add(this.textBoxDescription);
			this.groupBoxDestination.Controls.Add(this.labelDescription);
			this.groupBoxDestination.Controls.Add(this.labelCode);
			this.groupBoxDestination.DrawBorder = false;
			this.groupBoxDestination.Location = new System.Drawing.Point(8, 8);
			this.groupBoxDestination.Name = "groupBoxDestination";
			this.groupBoxDestination.NoEdit = false;
			this.groupBoxDestination.NoUIModify = false;
			this.groupBoxDestination.OriginalText = "Alternative Destination";
			this.groupBoxDestination.PanelColour = System.Drawing.Color.Empty;
			this.groupBoxDestination.Size = new System.Drawing.Size(744, 152);
			this.groupBoxDestination.TabIndex = 2;
			this.groupBoxDestination.TabStop = false;
			this.groupBoxDestination.Text = "Alternative Destination";
			// 
			// textBoxCode
			// 
			this.textBoxCode.AcceptsReturn = true;
			this.textBoxCode.AcceptsTab = true;
			this.textBoxCode.Attribute = null;
			this.textBoxCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCode.CausesValidation = false;
			this.textBoxCode.Description = "";
			this.textBoxCode.Location = new System.Drawing.Point(168, 32);
			this.textBoxCode.Name = "textBoxCode";
			this.textBoxCode.ReadOnlyPermanently = false;
			this.textBoxCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxCode.Size = new System.Drawing.Size(88, 20);
			this.textBoxCode.TabIndex = 6;
			this.textBoxCode.Text = "";
			this.textBoxCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCode_KeyPress);
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.AcceptsReturn = true;
			this.textBoxDescription.AcceptsTab = true;
			this.textBoxDescription.Attribute = null;
			this.textBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxDescription.CausesValidation = false;
			this.textBoxDescription.Description = "";
			this.textBoxDescription.Location = new System.Drawing.Point(168, 64);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ReadOnlyPermanently = false;
			this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxDescription.Size = new System.Drawing.Size(560, 76);
			this.textBoxDescription.TabIndex = 7;
			this.textBoxDescription.Text = "";
			// 
			// labelDescription
			// 
			this.labelDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelDescription.Location = new System.Drawing.Point(24, 64);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.NoAlign = false;
			this.labelDescription.NoEdit = false;
			this.labelDescription.NoUIModify = false;
			this.labelDescription.OriginalText = "Description";
			this.labelDescription.Size = new System.Drawing.Size(144, 24);
			this.labelDescription.TabIndex = 2;
			this.labelDescription.Text = "Description";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCode
			// 
			this.labelCode.BackColor = System.Drawing.Color.Transparent;
			this.labelCode.Location = new System.Drawing.Point(24, 32);
			this.labelCode.Name = "labelCode";
			this.labelCode.NoAlign = false;
			this.labelCode.NoEdit = false;
			this.labelCode.NoUIModify = false;
			this.labelCode.OriginalText = "Code";
			this.labelCode.Size = new System.Drawing.Size(144, 24);
			this.labelCode.TabIndex = 1;
			this.labelCode.Text = "Code";
			this.labelCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CTFDestinationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(754, 232);
			this.Controls.Add(this.groupBoxDestination);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CTFDestinationDialog";
			this.Text = "Alternative Destination";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CTFDestinationDialog_Closing);
			this.Controls.SetChildIndex(this.statusBar, 0);
			this.Controls.SetChildIndex(this.panelWorkspace, 0);
			this.Controls.SetChildIndex(this.groupBoxDestination, 0);
			this.groupBoxDestination.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// methods to control the functions of the dialog box
		protected void setControlDescriptions() {	
			setDescription(this.textBoxCode, this.labelCode);
			setDescription(this.textBoxDescription, this.labelDescription);
		}

		/// <summary>Sets the description of a user input control from the text of its label</summary>
		protected void setDescription(ISIMSControl symetroControl, System.Windows.Forms.Label label) 
		{
			symetroControl.Description = label.Text;
		} // end of method


		/// <summary>Binds the destination entity to the user interface controls in the dialog</summary>
		private void bindControlsToAttributes() {

			bind(this.textBoxCode,	  destlocal.CodeAttribute);
			bind(this.textBoxDescription,	  destlocal.DescriptionAttribute);

		} // end of method

		/// <summary>Binds a user input control to a database attribue</summary>
		protected void bind(ISIMSControl c, AbstractAttribute a) {

			c.Attribute = a;
			a.Description = c.Description;
			
		} // end of method

		/// <summary>Handles user input from this component or its child components</summary>
		protected void userInputHandler(object sender, EventArgs args) {
			
			//init buttons
			btnOk.Enabled=true;

		} // end of method

		// event handlers
		/// <summary>Event handler for OK button, checks the user input and keeps the dialog open if it is not valid</summary>
		private void btnOk_Click(object sender, EventArgs args) {
			if(!destlocal.Valid() && destlocal.ValidationErrors.Count>0) {
				Cache.StatusMessage(destlocal.ValidationErrors.Item(0).Message,UserMessageEventEnum.Error);
				// Setting None keeps the dialog open so the user can correct the entry.
				base.DialogResult = DialogResult.None;
			    return;
			}

			// When the code fails its own validation, the uniqueness check is skipped; the Closing
			// handler then finds the same error and cancels the close if the result is OK.
			codeError =textBoxCode.ValidateAttribute();
			if(codeError==null) {
				// Returns 1, 2 or 3 for the three kinds of clash. Any other value leaves
				// DialogResult untouched, so the dialog closes normally.
				int clash	=editProcess.CTFDestinationCollection.UniqueDestination(destlocal,flagNewButtonClicked);
				if(clash==1) {
					base.DialogResult = DialogResult.None;
					Cache.StatusMessage(MSG_WARN_DUPLICATE, UserMessageEventEnum.Error);
					return;
				}
				else if(clash==2) {
					base.DialogResult = DialogResult.None;
					Cache.StatusMessage(MSG_WARN_DUPLICATE2, UserMessageEventEnum.Error);
					return;
				}
				else if(clash==3) {
					base.DialogResult = DialogResult.None;
					Cache.StatusMessage(MSG_WARN_DUPLICATE3, UserMessageEventEnum.Error);
					return;
				}
			}
		} // end of method

		private void textBoxCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
		
			try {
	
				// Only letters, digits and backspace (0x08) reach the box; a key such as '-' is
				// marked handled and dropped.
				if(!Char.IsLetterOrDigit(e.KeyChar) && e.KeyChar!=0x08) {
					e.Handled =true;
				}
			}
			catch (Exception err) {
				MessageBox.Show (this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
		}

		private void CTFDestinationDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
		
			// Rechecks the code only when closing with OK, so Cancel or the close box never
			// blocks.
			if(base.DialogResult == DialogResult.OK) {
				codeError =textBoxCode.ValidateAttribute();
				if(codeError!=null) {
					e.Cancel = true;
					return;
				}
			}
			else {
				// Clears any error message left by a failed OK attempt.
				Cache.StatusMessage("", UserMessageEventEnum.Normal);
			}
		}

	} // end of class
} // end of namespace
