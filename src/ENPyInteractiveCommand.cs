/*
 * A command addin whose click opens a modal window that runs Python typed by the user. The
 * enabled, visible and style queries leave their event args untouched, while menu loading and menu
 * clicks throw NotSupportedException.
 */
using System;
using System.Windows.Forms;

using LanveTec.ENFramework;
using LanveTec.ENFramework.Client;
using LanveTec.ENStandard;
using QuestionEventArgs = LanveTec.ENStandard.QuestionEventArgs;

namespace LanveTec.ENPython
{
	public class ENPyInteractiveCommand : ENAddin, LanveTec.ENFramework.Client.IENCommand
	{
		public ENPyInteractiveCommand(IAddinHost host)
			: base (host)
		{
		}

		#region IENCommand Members

		void IENCommand.GetIsEnabled(object sender, QuestionEventArgs e)
		{}

		void IENCommand.GetIsVisible(object sender, QuestionEventArgs e)
		{}

		void IENCommand.GetStyle(object sender, ToolGetTypeEventArgs e)
		{}

		void IENCommand.LoadMenus(object sender, ToolMenuLoadEventArgs e)
		{
			throw new NotSupportedException();
		}

		void IENCommand.MenuClicked(object sender, ToolMenuItemClickedEventArgs e)
		{
			throw new NotSupportedException();
		}

		void IENCommand.Clicked(object sender, ToolClickedEventArgs e)
		{
			using (ENPyInteractiveForm form = new ENPyInteractiveForm())
			{
				// A section-set view supplies both itself and its connection view. Any other
				// sender is cast to ICollectionView and passed with a null section set, so a
				// sender of neither type makes the cast throw.
				if (sender is ISectionSetView)
				{
					form.Initialize(this, (ISectionSetView)sender, ((ISectionSetView)sender).ConnectionView);
				}
				else
				{
					form.Initialize(this, null, (ICollectionView)sender);
				}

				// Clearing AcceptButton stops Enter from triggering Execute, so Enter can be used
				// while typing a script.
				form.AcceptButton = null;

				form.ShowDialog();
			}
		}

		#endregion
	}
}
