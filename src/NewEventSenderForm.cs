/*
 * A dialog that asks for the assembly and class of a new event sender. Its OK button checks both
 * against the add-in set in EventAddin, which must be set before the dialog is shown. It closes
 * with OK only when the class loads and its sender name is not yet taken. Otherwise it shows the
 * error and stays open, and afterwards the caller reads AssemblyName and ClassName.
 */
using System;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	/// <summary>
	/// Asks for the assembly and class of a new event sender.
	/// </summary>
	public partial class NewEventSenderForm : Form
	{
		private ENPyEventAddin mEventAddin;

		public NewEventSenderForm()
		{
			InitializeComponent();
		}

		internal ENPyEventAddin EventAddin
		{
			get { return mEventAddin; }
			set { mEventAddin = value; }
		}

		internal string AssemblyName
		{
			get { return this.assemblyTextBox.Text; }
		}

		internal string ClassName
		{
			get { return this.classTextBox.Text; }
		}

		private void mOKButton_Click(object sender, EventArgs e)
		{
			try {
				// The class is looked up the way the new sender will load it.
				ENPyEventSender eventSender = new ENPyEventSender(mEventAddin);
				eventSender.AssemblyName = this.AssemblyName;
				eventSender.ClassName = this.ClassName;
				if (eventSender.SenderType == null) {
					throw new ArgumentException(String.Format("the class \"{0}\" is not found in the assembly \"{1}\"", this.ClassName, this.AssemblyName));
				}
				// The sender name is derived from the class name, and a second sender of the same
				// name is refused.
				string name = ENPyEventSenders.SenderName(this.ClassName);
				if (mEventAddin.EventSenders.ContainsName(name)) {
					throw new ArgumentException(String.Format("there is an event sender named \"{0}\" already", name));
				}
				this.DialogResult = DialogResult.OK;
			} catch (Exception exception) {
				// The message starts with "Sorry, " and gets a closing period if it lacks one.
				// DialogResult stays unset, so the dialog remains open for another try.
				MessageBox.Show(String.Format("Sorry, {0}", exception.Message + (exception.Message.EndsWith(".") ? "" : ".")), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
