/*
 * Edits seven script texts, one for each list box entry from Initialize to Clicked, and keeps the
 * text box and the scripts array in step. Showing the form loads slot 0. Each selection change
 * saves the text box into the slot it came from before loading the new one. OK saves the current
 * slot and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

using LanveTec.Controls;

namespace LanveTec.ENPython
{
	public partial class ENPyCommandForm : Form
	{
		string[] scripts = new string[7];

		public ENPyCommandForm()
		{
			InitializeComponent();
		}

		internal string[] Scripts
		{
			get { return scripts; }
		}

		private void mOKButton_Click(object sender, EventArgs e)
		{
			try
			{
				// With no selection, SelectedIndex is -1 and this indexing throws; the catch below
				// shows the message and the dialog stays open.
				scripts[scriptsBox.SelectedIndex] = scriptTextBox.Text;

				// The button sets no DialogResult, which would close the dialog before this
				// handler under Mono.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// Produces "Sorry, <message>." and adds the final period only when the message
				// lacks one.
				MessageBox.Show(String.Format("Sorry, {0}", ex.Message +
				  (ex.Message.EndsWith(".") ? "" : ".")),
				  this.Text, MessageBoxButtons.OK,
				  MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The slot whose text the text box now holds, or -1 when nothing is selected.
		/// </summary>
		int currentScriptIndex;

		private void scriptsBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (currentScriptIndex != -1)
			{
				scripts[currentScriptIndex] = scriptTextBox.Text;
			}

			currentScriptIndex = scriptsBox.SelectedIndex;

			if (currentScriptIndex != -1)
			{
				scriptTextBox.Text = scripts[currentScriptIndex];
			}
		}

		private void ENPyCommandForm_Shown(object sender, EventArgs e)
		{
			// Set before the selection below raises SelectedIndexChanged, so that handler writes
			// this same text back to slot 0 and then reloads it.
			currentScriptIndex = 0;
			scriptTextBox.Text = scripts[0];
			scriptsBox.SelectedIndex = 0;
		}
	}
}
