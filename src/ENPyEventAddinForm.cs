using System;
using System.Windows.Forms;
using LanveTec.ENFramework.Client;
using LanveTec.Controls;
using LanveTec.ENFramework;

namespace LanveTec.ENPython
{
	/// <summary>
	/// Summary description for ENPyEventAddinForm.
	/// </summary>
	public partial class ENPyEventAddinForm : Form
	{

		private LanveTec.Controls.IManagedContainer mContainer;
		/// <summary>
		/// Set when validation on OK fails, so the FormClosing that follows is cancelled once and
		/// the dialog stays open.
		/// </summary>
		private bool cancelClose = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ENPyEventAddinForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.FormClosing += new FormClosingEventHandler(this.frmCollectionConfiguration_FormClosing);
		}

		/// <summary>
		/// RootContainer
		/// </summary>
		internal IManagedContainer RootContainer
		{
			get {
				return mContainer;
			}
			set {
				mContainer = value;
				this.mContainerObjectCtl.Initialize(this.mContainer);
				this.mContainerObjectCtl.ExpandAll();
			}
		}

		private void frmCollectionConfiguration_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (cancelClose) {
				e.Cancel = true;
				// Reset right away so a later Cancel or close is not blocked as well.
				this.cancelClose = false;
			}
		}

		private void mOKButton_Click(object sender, EventArgs e)
		{
			try {
				// Any exception from saving the edited controls is shown to the user and keeps the
				// dialog open instead of returning OK.
				this.mContainerObjectCtl.CheckSaveChanges();
				this.cancelClose = false;
			} catch (Exception exception) {
				MessageBox.Show(String.Format("Sorry, {0}", exception.Message + (exception.Message.EndsWith(".") ? "" : ".")), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.cancelClose = true;
			}
		}
	}
}
