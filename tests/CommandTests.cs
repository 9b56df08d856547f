/*
 * Checks the Python command add-in built from a pythonCommand element of seven scripts. Each tool
 * call runs its script with sender and e in one module, which the initialize script sets up.
 * Compile errors are both reported and thrown, with line and column counted in the script's own
 * text. Edits from the properties dialog or from a new configuration replace what runs, and dialog
 * steps are queued with User and played back by WithUser.
 */
using System;
using System.Windows.Forms;
using LanveTec.ENFramework.Client;
using LanveTec.ENStandard;
using Xunit;
using QuestionEventArgs = LanveTec.ENStandard.QuestionEventArgs;

namespace LanveTec.ENPython.Tests
{
	public class CommandTests : TestHost
	{
		/// <summary>
		/// The four fixed scripts share the list log made by Initialize: a menu click appends to
		/// it, and visibility answers true only while it is empty, so a later call sees an earlier
		/// one's effect.
		/// </summary>
		private ENPyCommand Command(string initialize, string getIsEnabled, string clicked)
		{
			return new ENPyCommand(Host(new ENCConnection()), Xml("<pythonCommand>"
				+ "<initializeScript><![CDATA[" + initialize + "]]></initializeScript>"
				+ "<getIsEnabledScript><![CDATA[" + getIsEnabled + "]]></getIsEnabledScript>"
				+ "<getIsVisibleScript><![CDATA[e.Answer = len(log) == 0]]></getIsVisibleScript>"
				+ "<getStyleScript><![CDATA[e.Type = ToolType.DropDown]]></getStyleScript>"
				+ "<loadMenusScript><![CDATA[e.Items.Add('First')\ne.Items.Add('Second')]]></loadMenusScript>"
				+ "<menuClickedScript><![CDATA[log.append(e.Text)]]></menuClickedScript>"
				+ "<clickedScript><![CDATA[" + clicked + "]]></clickedScript>"
				+ "</pythonCommand>"));
		}

		/// <summary>
		/// The ToolType import is what lets the style script name ToolType.DropDown.
		/// </summary>
		private const string Initialize = "from LanveTec.ENStandard import ToolType\nlog = []\n";

		[Fact]
		public void EachCallRunsItsScriptInTheCommandModule()
		{
			IENCommand command = Command(Initialize, "e.Answer = sender.Text == ''", "sender.Text = ','.join(log)");
			// Each default is the opposite of what its script sets. Enabled starts false and turns
			// true because notes.Text is still empty. Visible starts true and turns false once
			// MenuClicked appends 'Second' (Items[1]) to log, which Clicked then joins into
			// notes.Text.
			QuestionEventArgs enabled = new QuestionEventArgs(false);
			ToolGetTypeEventArgs style = new ToolGetTypeEventArgs();
			ToolMenuLoadEventArgs menus = new ToolMenuLoadEventArgs();
			command.GetIsEnabled(notes, enabled);
			command.GetStyle(notes, style);
			command.LoadMenus(notes, menus);
			command.MenuClicked(notes, new ToolMenuItemClickedEventArgs(menus.Items[1]));
			QuestionEventArgs visible = new QuestionEventArgs(true);
			command.GetIsVisible(notes, visible);
			command.Clicked(notes, new ToolClickedEventArgs());

			Assert.True(enabled.Answer);
			Assert.Equal(ToolType.DropDown, style.Type);
			Assert.False(visible.Answer);
			Assert.Equal("Second", notes.Text);
		}

		[Fact]
		public void EmptyScriptLeavesTheDefaultAndEnabledCompileErrorIsReportedAndThrown()
		{
			// Empty enabled and clicked scripts must neither fail nor touch e, so the true default
			// stays.
			IENCommand command = Command(Initialize, "", "");
			QuestionEventArgs enabled = new QuestionEventArgs(true);
			command.GetIsEnabled(notes, enabled);
			command.Clicked(notes, new ToolClickedEventArgs());
			Assert.True(enabled.Answer);

			command = Command(Initialize, "e.Answer = (", "");
			// ThrowsAny runs inside ErrorReport, so the compile error must be both thrown and
			// written to standard error.
			string report = ErrorReport(() => Assert.ThrowsAny<Exception>(() => command.GetIsEnabled(notes, enabled)));
			Assert.Contains("Error Compiling getIsEnabledDelegate", report);
		}

		[Fact]
		public void SyntaxErrorInInitializeScriptGivesLineAndColumn()
		{
			// Construction must not throw; the initialize script's error comes out of the first
			// call, Clicked here. Column 5 is the second '=' in 'b = = 2', counted from 1.
			IENCommand command = Command("a = 1\nb = = 2\n", "", "pass");
			Exception error = Assert.ThrowsAny<Exception>(() => command.Clicked(notes, new ToolClickedEventArgs()));
			Assert.StartsWith("syntax error on line 2, column 5: ", error.Message);
		}

		[Fact]
		public void DialogStoresTheChangedScriptAndTheNextCallRunsIt()
		{
			// Clicking first runs the old script before the dialog edits it.
			ENPyCommand command = Command(Initialize, "", "sender.Text = 'old'");
			((IENCommand)command).Clicked(notes, new ToolClickedEventArgs());
			User<ENPyCommandForm>(form => {
				// Index 6 has to be the clicked script, as the stored clickedScript checked below
				// shows; selecting index 0 before OK must still keep the edit.
				Find<ListBox>(form, "scriptsBox").SelectedIndex = 6;
				Find<TextBox>(form, "scriptTextBox").Text = "sender.Text = 'new'";
				Find<ListBox>(form, "scriptsBox").SelectedIndex = 0;
				Find<Button>(form, "mOKButton").PerformClick();
			});

			// Properties returns true after a change; the next Clicked then runs the new text, and
			// ConfigXmlElement holds it.
			Assert.True(WithUser(() => ((IENCConfigurableAddin)command).Properties()));
			((IENCommand)command).Clicked(notes, new ToolClickedEventArgs());
			Assert.Equal("new", notes.Text);
			Assert.Equal("sender.Text = 'new'", command.ConfigXmlElement.SelectSingleNode("clickedScript").InnerText);
		}

		[Fact]
		public void UpdatedConfigurationRunsTheNewScripts()
		{
			ENPyCommand command = Command("word = 'old'", "", "sender.Text = word");
			((IENCommand)command).Clicked(notes, new ToolClickedEventArgs());
			// The second command is built only for its XML; 'new!' shows that both the initialize
			// and the clicked script were replaced.
			command.UpdateConfiguration(Command("word = 'new'", "", "sender.Text = word + '!'").ConfigXmlElement);
			((IENCommand)command).Clicked(notes, new ToolClickedEventArgs());
			Assert.Equal("new!", notes.Text);
		}

		[Fact]
		public void DialogReturnsFalseWithoutChangeAndCancelKeepsTheStoredScripts()
		{
			ENPyCommand command = Command(Initialize, "", "sender.Text = 'stored'");
			// OK without an edit counts as no change, so Properties returns false.
			User<ENPyCommandForm>(form => Find<Button>(form, "mOKButton").PerformClick());
			Assert.False(WithUser(() => ((IENCConfigurableAddin)command).Properties()));

			User<ENPyCommandForm>(form => {
				Find<ListBox>(form, "scriptsBox").SelectedIndex = 6;
				Find<TextBox>(form, "scriptTextBox").Text = "sender.Text = 'cancelled'";
				Find<Button>(form, "mCancelButton").PerformClick();
			});
			// Cancel drops the edit: Properties is false and Clicked still writes 'stored'.
			Assert.False(WithUser(() => ((IENCConfigurableAddin)command).Properties()));
			((IENCommand)command).Clicked(notes, new ToolClickedEventArgs());
			Assert.Equal("stored", notes.Text);
		}
	}
}
