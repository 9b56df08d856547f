/*
 * Checks the interactive Python window opened by clicking its command: the scripts typed run one
 * after another in one module, whose connectionView and sectionSetView come from the sender.
 */
using System.Windows.Forms;
using LanveTec.ENFramework.Client;
using LanveTec.ENStandard;
using Xunit;

namespace LanveTec.ENPython.Tests
{
	public class InteractiveWindowTests : TestHost
	{
		/// <summary>
		/// Senders standing for the views; the scripts write into Text.
		/// </summary>
		public class View : ICollectionView
		{
			public string Text = "";
		}

		public class SectionSetView : ISectionSetView
		{
			public string Name = "section";
			public View View = new View();

			public ICollectionView ConnectionView
			{
				get { return View; }
			}
		}

		private void Execute(object sender, params string[] scripts)
		{
			User<ENPyInteractiveForm>(form => {
				// The window's title is the host's name.
				Assert.Equal("Test", form.Text);
				foreach (string script in scripts)
				{
					Find<TextBox>(form, "scriptTextBox").Text = script;
					Find<Button>(form, "mOKButton").PerformClick();
				}
				form.Close();
			});
			WithUser(() => {
				((IENCommand)new ENPyInteractiveCommand(Host(new ENCConnection()))).Clicked(sender, new ToolClickedEventArgs());
				return true;
			});
		}

		[Fact]
		public void WindowRunsScriptsWithTheConnectionViewAndKeepsTheirNames()
		{
			View view = new View();
			// x from the first script is still set in the second; a plain view sender leaves
			// sectionSetView None.
			Execute(view, "x = 41", "connectionView.Text = str(x + 1) + ' ' + str(sectionSetView)");
			Assert.Equal("42 None", view.Text);
		}

		[Fact]
		public void SectionSetViewSenderGivesBothViews()
		{
			SectionSetView sender = new SectionSetView();
			// A section set view sender is itself sectionSetView, and its ConnectionView becomes
			// connectionView.
			Execute(sender, "connectionView.Text = sectionSetView.Name");
			Assert.Equal("section", sender.View.Text);
		}
	}
}
