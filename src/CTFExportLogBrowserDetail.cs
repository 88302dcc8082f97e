/*
 * Hosts an export-log browser above a resizable split, with a detail pane filling the rest, and
 * passes events between them. Once loaded outside the designer, a student selected in the browser
 * makes the detail pane visible and loads that student's log entries for the browser's start and
 * end dates. Closing the browser closes the whole container. Closing the detail pane, if the pane
 * agrees, swaps it for a freshly built pane with the same handlers. The detail pane's Text stands
 * in for this control's own.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;

using SYMETRO.Processes;
using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces
{
	public partial class CTFExportLogBrowserDetail : AbstractContainerControl
	{
		#region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public CTFExportLogBrowserDetail()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Wires up the events of the browse and detail controls.
		/// </summary>
		protected override void OnLoad(System.EventArgs args)
		{
			// Handlers are attached only at run time, so opening the control in the designer fires
			// none of them.
			base.OnLoad (args);
			
			if (!this.DesignMode)
			{
				exportBrowse.Close				+= new CloseDelegate(browseClose);
              
				exportBasic.Close				+= new SYMETRO.UserInterfaces.CloseDelegate(this.basicClose);
				exportBasic.Unpin				+= new SYMETRO.UserInterfaces.UnpinDelegate(this.basicUnpin);

                  // Each selection from the browser reaches StudentBrowseSelect, which is the only
                  // path that fills the detail pane.
                  exportBrowse.StudentSelect      += new SYMETRO.Entities.IIDEntityEventHandler(this.StudentBrowseSelect);

                  exportBasic.UnpinRequest		+= new CancelEventHandler(this.detailUnpinRequest);
				}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Reading or setting Text goes to the detail pane, so this container keeps no title of its
		/// own apart from the pane's.
		/// </summary>
		public override string Text
		{
			get
			{
				return exportBasic.Text;
			}
			set
			{
				exportBasic.Text = value;
			}
		}
		#endregion
        #region Event Handlers
        private void browseClose(AbstractContainerControl control)
        {
            // Closing the browser is treated as closing this whole container through the inherited
            // closeControl.
            closeControl();
        }
        private void basicClose(AbstractContainerControl control)
        {
            // QueryCloseContainer lets the pane refuse; only on true is it replaced, so a refused
            // close leaves the pane and its list as they were.
            if (control.QueryCloseContainer())
            {
                this.resetDetailControl();
            }
        
        
        }
        /// <summary>
        /// Replaces the detail pane only while it is visible. The new pane is built with the titled
        /// constructor, so it starts with an empty list and no dates, and its Preview button stays
        /// disabled until the next student is selected. It is given the same Close, Unpin and
        /// UnpinRequest handlers as the first pane.
        /// </summary>
        private void resetDetailControl()
        {
            if (this.exportBasic.Visible)
            {
                // Add a new cleaned control.
                CTFExportLogDetail exportBasicInnerControl = new CTFExportLogDetail("Export Log Details");
                // Remove the old control.
                this.Controls.Remove(this.exportBasic);
                this.exportBasic.Dispose();
                // Add the new one.
                this.Controls.Add(exportBasicInnerControl);
                // Replace the old reference.
                this.exportBasic = exportBasicInnerControl;
                // Wire up events.
                exportBasicInnerControl.Close = new CloseDelegate(basicClose);
                // Close and Unpin are assigned rather than added, so each replaces whatever
                // handler the new pane held; UnpinRequest is added with +=.
                exportBasicInnerControl.Unpin = new UnpinDelegate(basicUnpin);
                exportBasicInnerControl.UnpinRequest += new CancelEventHandler(detailUnpinRequest);
                // Get it to fill the area.
                exportBasicInnerControl.Dock = DockStyle.Fill;
                // Show below the tree view.
                exportBasicInnerControl.BringToFront(); 
            }
        }
        /// <summary>
        /// Moves the detail pane into its own AbstractComponentWindow, but only while it is
        /// visible, after disabling the pin button and enabling close. The window is held only in a
        /// local, so this control keeps no reference to it.
        /// </summary>
        private void basicUnpin(AbstractContainerControl control)
        {
            
            AbstractComponentWindow window = null;
            // Make sure its visible first or dont bother unpinning it.
            if (exportBasic.Visible)
            {
                exportBasic.toolBarButtonPinned.Enabled = false;
                exportBasic.toolBarButtonClose.Enabled = true;
                window = new AbstractComponentWindow(exportBasic);
                window.BringToFront();
            }
        }

        public void detailUnpinRequest(object sender,CancelEventArgs e)
		{
			// Always allows the unpin, so this handler never blocks basicUnpin.
			e.Cancel = false;
		}

       
        #endregion
       
        #region Populate exportBasic based on the student selected in browse
       /// <summary>
       /// sender must be the CTFLogBrowser, because the dates are read from it; any other sender
       /// fails the cast. The pane is shown, enabled and brought forward before loading, and focus
       /// moves to it afterwards.
       /// </summary>
       public void StudentBrowseSelect(object sender, SYMETRO.Entities.IIDEntityEventArgs args)
       {
           exportBasic.Visible = true;
           exportBasic.Enabled = true;
           exportBasic.BringToFront();
           this.exportBasic.DisplayStudents(args.IID, ((CTFLogBrowser)sender).startDateAttribute, ((CTFLogBrowser)sender).endDateAttribute);
           this.exportBasic.Focus();
           this.ActiveControl = this.exportBasic;
       }
        #endregion
   }
}
