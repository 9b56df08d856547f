using System;
using System.Windows.Forms;
using LanveTec.ENPython;

namespace LanveTec.Controls
{
	/// <summary>
	/// Edits the script of an event add-in or event handler.
	/// </summary>
	public partial class EventHandlerControl : UserControl
	{
		private ScriptTextContainer mScriptTextContainer;

		public EventHandlerControl()
		{
			InitializeComponent();
		}

		internal ScriptTextContainer ScriptTextContainer
		{
			get { return mScriptTextContainer; }
			set {
				mScriptTextContainer = value;
				this.scriptTextBox.Text = value.ScriptText;
			}
		}

		/// <summary>
		/// The tree control saves the edit by validating; setting the script recompiles and rebinds, so it is only
		/// stored when it changed.
		/// </summary>
		private void EventHandlerControl_Validated(object sender, EventArgs e)
		{
			if (this.scriptTextBox.Text != (mScriptTextContainer.ScriptText ?? "")) {
				mScriptTextContainer.ScriptText = this.scriptTextBox.Text;
			}
		}
	}
}
