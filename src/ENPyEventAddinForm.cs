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
		/// Constructor.
		/// </summary>
		public ENPyEventAddinForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		private void mOKButton_Click(object sender, EventArgs e)
		{
			try {
				// Any exception from saving the edited controls is shown to the user and keeps the
				// dialog open instead of returning OK; the button itself sets no DialogResult, which
				// would close the dialog before this check under Mono.
				this.mContainerObjectCtl.CheckSaveChanges();
				this.DialogResult = DialogResult.OK;
			} catch (Exception exception) {
				MessageBox.Show(String.Format("Sorry, {0}", exception.Message + (exception.Message.EndsWith(".") ? "" : ".")), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
