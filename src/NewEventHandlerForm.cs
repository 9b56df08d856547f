using System;
using System.Reflection;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	/// <summary>
	/// Asks for the event of a new event handler.
	/// </summary>
	public partial class NewEventHandlerForm : Form
	{
		public NewEventHandlerForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the events of the sender's class that none of its handlers handles yet.
		/// </summary>
		internal void Initialize(ENPyEventSender eventSender)
		{
			foreach (EventInfo eventInfo in eventSender.SenderType.GetEvents()) {
				if (!eventSender.EventHandlers.ContainsName(eventInfo.Name)) {
					this.eventsBox.Items.Add(eventInfo.Name);
				}
			}
		}

		internal string EventName
		{
			get { return (string)this.eventsBox.SelectedItem; }
		}

		private void mOKButton_Click(object sender, EventArgs e)
		{
			if (this.eventsBox.SelectedIndex == -1) {
				MessageBox.Show("Sorry, choose an event.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} else {
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
