using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SYMETRO.Entities;
using System.IO;
using SYMETRO.Processes;

namespace SYMETRO.UserInterfaces
{
	/// <summary> 
	/// Summary description for ErrorDialog.
	/// </summary>
	public class ErrorDialog : Form
	{
		private Button buttonSave;
		private Button buttonPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialogErrorMessage;
		private System.Windows.Forms.PrintDialog printDialogErrorMessage;
		private System.Windows.Forms.RichTextBox richTextBoxErrorMessage;
    private Button buttonClose;
		private string filename;
    private static readonly string MESSAGE_UNABLETOPRINT = "Unable to print Document";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

    public string Filename
    {
      get { return filename; }
      set { filename = value; }
    }

		public ErrorDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Filename">File of text to be displayed</param>
		public ErrorDialog(string Filename)	: this()
		{
			filename = Filename;

      if (!System.IO.File.Exists(filename))
      {
        Cache.StatusMessage(MESSAGE_UNABLETOPRINT, UserMessageEventEnum.CriticalSystemFailure);
        return;
      } // if

      
			richTextBoxErrorMessage.LoadFile (Filename, RichTextBoxStreamType.PlainText);
		}

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="Filename">File of text to be displayed</param>
    public ErrorDialog(string Filename, string DialogueCaption)
      : this()
    {
      this.Text = DialogueCaption;
      filename = Filename;

      if (!System.IO.File.Exists(filename))
      {
        Cache.StatusMessage(MESSAGE_UNABLETOPRINT, UserMessageEventEnum.CriticalSystemFailure);
        return;
      } // if


      richTextBoxErrorMessage.LoadFile(Filename, RichTextBoxStreamType.PlainText);
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ErrorDialog));
      this.buttonSave = new Button();
      this.buttonPrint = new Button();
      this.saveFileDialogErrorMessage = new System.Windows.Forms.SaveFileDialog();
      this.printDialogErrorMessage = new System.Windows.Forms.PrintDialog();
      this.richTextBoxErrorMessage = new System.Windows.Forms.RichTextBox();
      this.buttonClose = new Button();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSave.Location = new System.Drawing.Point(432, 376);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.NoEdit = false;
			this.buttonSave.NoUIModify = false;
			this.buttonSave.OriginalText = "";
			this.buttonSave.Size = new System.Drawing.Size(72, 24);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "&Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonPrint.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPrint.Location = new System.Drawing.Point(520, 376);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.NoEdit = false;
			this.buttonPrint.NoUIModify = false;
			this.buttonPrint.OriginalText = "";
			this.buttonPrint.Size = new System.Drawing.Size(72, 24);
			this.buttonPrint.TabIndex = 2;
			this.buttonPrint.Text = "&Print";
      this.buttonPrint.Click += new System.EventHandler(buttonPrint_Click);
			// 
			// saveFileDialogErrorMessage
			// 
			this.saveFileDialogErrorMessage.FileName = "doc1";
			// 
			// richTextBoxErrorMessage
			// 
			this.richTextBoxErrorMessage.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.richTextBoxErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBoxErrorMessage.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBoxErrorMessage.Location = new System.Drawing.Point(16, 16);
			this.richTextBoxErrorMessage.Name = "richTextBoxErrorMessage";
			this.richTextBoxErrorMessage.ReadOnly = true;
			this.richTextBoxErrorMessage.Size = new System.Drawing.Size(664, 352);
			this.richTextBoxErrorMessage.TabIndex = 3;
			this.richTextBoxErrorMessage.Text = "";
			this.richTextBoxErrorMessage.WordWrap = false;
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonClose.Location = new System.Drawing.Point(608, 376);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.NoEdit = false;
      this.buttonClose.NoUIModify = false;
      this.buttonClose.OriginalText = "";
      this.buttonClose.Size = new System.Drawing.Size(72, 24);
      this.buttonClose.TabIndex = 4;
      this.buttonClose.Text = "&Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// ErrorDialog
			// 
      this.AcceptButton = this.buttonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 413);
      this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.richTextBoxErrorMessage);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonSave);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XML Validation Errors";
			this.Closed += new System.EventHandler(this.ErrorDialog_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			saveFileDialogErrorMessage.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			saveFileDialogErrorMessage.FilterIndex = 2 ;
			saveFileDialogErrorMessage.RestoreDirectory = true ;


			if (saveFileDialogErrorMessage.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FileInfo fInfo = new FileInfo (saveFileDialogErrorMessage.FileName);
				StreamWriter sw = fInfo.CreateText();
				try
				{
					sw.Write (richTextBoxErrorMessage.Text);
				}
				finally
				{
					sw.Close();
				}
			}
		}

    private void buttonPrint_Click(object sender, EventArgs e)
    {
      CTFPrintDocument printDocument = new CTFPrintDocument();
			printDocument.Filename = filename;

      if (!System.IO.File.Exists(filename))
      {
        Cache.StatusMessage(MESSAGE_UNABLETOPRINT, UserMessageEventEnum.CriticalSystemFailure);
        return;
      } // if
      try
      {
				printDocument.PrintingDocument (CTFPrintDocument.PrintOrientationEnum.Portrait);
      }
	    catch( System.Exception ex )
      {
        Cache.StatusMessage(MESSAGE_UNABLETOPRINT + ex.Message, UserMessageEventEnum.CriticalSystemFailure);
      } // try
    }

    private void buttonClose_Click(object sender, EventArgs e)
    {
      Close();
    }

		/// <summary>
		/// Delete log file as Log file is automatically deleted on form close.
		/// </summary>
		private void ErrorDialog_Closed(object sender, EventArgs e)
		{
			if (System.IO.File.Exists(filename)) 		
			{
				System.IO.File.Delete (filename);
			}
		}
	}
}
