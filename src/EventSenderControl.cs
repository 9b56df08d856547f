using System;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	/// <summary>
	/// Shows an event sender's assembly and class and edits its path, the XML path from the host container
	/// (empty: the container itself).
	/// </summary>
	public partial class EventSenderControl : UserControl
	{
		private ENPyEventSender mEventSender;

		public EventSenderControl()
		{
			InitializeComponent();
		}

		internal ENPyEventSender EventSender
		{
			get { return mEventSender; }
			set {
				mEventSender = value;
				this.assemblyTextBox.Text = value.AssemblyName;
				this.classTextBox.Text = value.ClassName;
				this.pathTextBox.Text = value.Path;
			}
		}

		/// <summary>
		/// The tree control saves the edit by validating. The handlers are unbound from the object of the old
		/// path, which they could not reach afterwards; OK binds them again.
		/// </summary>
		private void EventSenderControl_Validated(object sender, EventArgs e)
		{
			if (this.pathTextBox.Text != (mEventSender.Path ?? "")) {
				foreach (ENPyEventHandler eventHandler in mEventSender.EventHandlers) {
					eventHandler.RemoveEventHandler();
				}
				mEventSender.Path = this.pathTextBox.Text;
			}
		}
	}
}
