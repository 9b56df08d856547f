/*
 * A console-like dialog that runs the typed script in a fresh engine module, with sectionSetView
 * and connectionView added as globals. Initialize must be called before the dialog is shown. Every
 * Execute click runs the whole text in the same module, so variables persist from one run to the
 * next.
 */
using System;
using IronPython.Hosting;
using IronPython.Runtime.Exceptions;
using LanveTec.ENFramework;
using LanveTec.ENFramework.Client;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	public partial class ENPyInteractiveForm : Form
	{
		EngineModule engineModule;
		IAddinHost host;

		public ENPyInteractiveForm()
		{
			InitializeComponent();
		}

		internal void Initialize(IENAddin addin, ISectionSetView sectionSetView, ICollectionView connectionView)
		{
			this.Text = addin.Host.ToString();
			this.host = addin.Host;

			((ENCConnection)(addin.Host.Connection)).InitializeFormControlIcon(this);

			PythonEngine engine = ENPyEventAddin.Engine;

			engineModule = engine.CreateModule();

			engineModule.Globals.Add("sectionSetView", sectionSetView);
			engineModule.Globals.Add("connectionView", connectionView);

			// The designer gives the button DialogResult.OK, which would close the dialog on every
			// click; None keeps it open for repeated runs.
			mOKButton.DialogResult = DialogResult.None;
		}

		private void mOKButton_Click(object sender, EventArgs e)
		{
			try
			{
                ENPyEventAddin.Engine.Execute(scriptTextBox.Text, engineModule);
			}
            catch (PythonSyntaxErrorException syntaxException)
            {
                // A syntax error is reported with its line and column, and other exceptions with
                // their own message; in both cases the dialog stays open.
                ENFramework.ErrorReport.Show(syntaxException, String.Format("syntax error on line {0}, column {1}", syntaxException.Line.ToString(), syntaxException.Column.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, host.Connection);
            }
			catch (Exception ex)
			{
				ENFramework.ErrorReport.Show(ex, this.Text, host.Connection);
			}
		}
	}
}
