/*
 * Checks the Python event add-in, whose pythonAddin element holds a module script and eventSender
 * elements. Each sender has an assembly, a class, a path to an object in the host's container and
 * eventHandler scripts by event name. Building the add-in resolves each path, binds the handlers
 * when the object is of the class, and runs them in the add-in's module. The tests cover compile
 * errors, the properties dialog, saving, disposal and updated configurations.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using LanveTec.ENFramework;
using LanveTec.ENFramework.Client;
using Xunit;

namespace LanveTec.ENPython.Tests
{
	public class EventAddinTests : TestHost
	{
		/// <summary>
		/// Module script whose mark function the handlers call; a Tag of 'seen ' plus the text
		/// shows that this handler ran.
		/// </summary>
		private const string Script = "def mark(sender):\n    sender.Tag = 'seen ' + sender.Text\n";

		private static string AddinXml(string script, string className, string handler)
		{
			// The sender's text is the path XML; Resolve follows its name attribute from the
			// container, so child Notes reaches the notes text box.
			return "<pythonAddin><![CDATA[" + script + "]]><eventSender name='TextBox' assembly='System.Windows.Forms' class='" + className
				+ "'><![CDATA[<child name=\"Notes\"/>]]><eventHandler name='TextChanged'><![CDATA[" + handler + "]]></eventHandler></eventSender></pythonAddin>";
		}

		private ENPyEventAddin Addin(ENConnection connection, string script, string className, string handler)
		{
			return new ENPyEventAddin(Host(connection), Xml(AddinXml(script, className, handler)));
		}

		[Fact]
		public void HandlerRunsInTheAddinModuleWhenTheResolvedSenderFires()
		{
			// The add-in is not kept; setting Text raises TextChanged, which has to run mark.
			Addin(new ENCConnection(), Script, "System.Windows.Forms.TextBox", "mark(sender)");
			notes.Text = "x";
			Assert.Equal("seen x", notes.Tag);
		}

		[Fact]
		public void SenderOfAnotherClassBindsNothing()
		{
			// The resolved TextBox is not a Button, so no handler is bound and Tag stays null.
			Addin(new ENCConnection(), Script, "System.Windows.Forms.Button", "mark(sender)");
			notes.Text = "x";
			Assert.Null(notes.Tag);
		}

		[Fact]
		public void BadHandlerIsThrownUnderClientConnectionAndOnlyReportedOtherwise()
		{
			// Under ENCConnection the handler's syntax error is thrown from the constructor; under
			// a plain ENConnection it is only written to the error report, since a throw would
			// fail the call inside ErrorReport.
			Assert.ThrowsAny<Exception>(() => Addin(new ENCConnection(), Script, "System.Windows.Forms.TextBox", "mark(sender"));
			string report = ErrorReport(() => Addin(new ENConnection(), Script, "System.Windows.Forms.TextBox", "mark(sender"));
			Assert.Contains("Error Adding Python Event Handler", report);
		}

		[Fact]
		public void SyntaxErrorInAddinScriptGivesLineAndColumn()
		{
			// Line and column are counted within the add-in script itself: column 5 is the second
			// '=' in 'b = = 2'.
			Exception error = Assert.ThrowsAny<Exception>(() => Addin(new ENCConnection(), "a = 1\nb = = 2\n", "System.Windows.Forms.TextBox", "pass"));
			Assert.StartsWith("syntax error on line 2, column 5: ", error.Message);
		}

		[Fact]
		public void DialogEditsPathAndAddsSenderAndHandlerThatBindAndRebuildsTheXml()
		{
			ENPyEventAddin addin = Addin(new ENCConnection(), Script, "System.Windows.Forms.TextBox", "mark(sender)");
			User<ENPyEventAddinForm>(form => {
				TreeView tree = Find<TreeView>(form, "mTree");
				// The node three levels down holds the original sender's path, which the asserts
				// below show now reaches Other.
				tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
				Find<TextBox>(form, "pathTextBox").Text = "<child name=\"Other\"/>";
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				// With the node one level up selected, New asks for a new sender.
				Find<Button>(form, "mNewButton").PerformClick();
			});
			User<NewEventSenderForm>(form => {
				Find<TextBox>(form, "assemblyTextBox").Text = "System.Windows.Forms";
				// TextBox derives from TextBoxBase, so a sender of this class still binds to
				// notes.
				Find<TextBox>(form, "classTextBox").Text = "System.Windows.Forms.TextBoxBase";
				Find<Button>(form, "mOKButton").PerformClick();
			});
			User<ENPyEventAddinForm>(form => {
				TreeView tree = Find<TreeView>(form, "mTree");
				Find<TextBox>(form, "pathTextBox").Text = "<child name=\"Notes\"/>";
				// This step takes the selection to be the new sender, gives it the Notes path, and
				// asks for a handler from its first child.
				tree.SelectedNode = tree.SelectedNode.Nodes[0];
				Find<Button>(form, "mNewButton").PerformClick();
			});
			User<NewEventHandlerForm>(form => {
				Find<ListBox>(form, "eventsBox").SelectedItem = "TextChanged";
				Find<Button>(form, "mOKButton").PerformClick();
			});
			User<ENPyEventAddinForm>(form => {
				Find<TextBox>(form, "scriptTextBox").Text = "sender.Tag = 'bound'";
				Find<Button>(form, "mOKButton").PerformClick();
			});

			Assert.True(WithUser(() => ((IENCConfigurableAddin)addin).Properties()));
			notes.Text = "y";
			other.Text = "o";
			// notes runs the new handler and other runs the original one, so both senders are
			// bound.
			Assert.Equal("bound", notes.Tag);
			Assert.Equal("seen o", other.Tag);
			// The rebuilt XML names the new sender by the last part of its class.
			XmlElement sender = (XmlElement)addin.ConfigXmlElement.SelectSingleNode("eventSender[@name='TextBoxBase']");
			Assert.Equal("System.Windows.Forms.TextBoxBase", sender.GetAttribute("class"));
			Assert.Equal("sender.Tag = 'bound'", sender.SelectSingleNode("eventHandler[@name='TextChanged']").InnerText);
		}

		[Fact]
		public void ErrorOnOkKeepsTheDialogOpenAndCancelReloadsTheSavedScript()
		{
			ENPyEventAddin addin = Addin(new ENCConnection(), Script, "System.Windows.Forms.TextBox", "mark(sender)");
			const string edited = "def mark(sender):\n    sender.Tag = 'edited'\n";
			User<ENPyEventAddinForm>(form => {
				// The trailing 'x = (' makes OK fail; the error message is closed next, and the
				// dialog must stay open for the step after it.
				Find<TextBox>(form, "scriptTextBox").Text = edited + "x = (";
				Find<Button>(form, "mOKButton").PerformClick();
			});
			User<Form>(messageBox => messageBox.Close());
			User<ENPyEventAddinForm>(form => {
				TreeView tree = Find<TreeView>(form, "mTree");
				Find<TextBox>(form, "scriptTextBox").Text = edited;
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				// Cancel must drop the edited script too, so the original mark still sets 'seen
				// z'.
				Find<Button>(form, "mCancelButton").PerformClick();
			});

			Assert.False(WithUser(() => ((IENCConfigurableAddin)addin).Properties()));
			notes.Text = "z";
			Assert.Equal("seen z", notes.Tag);
		}

		[Fact]
		public void ConfigurationRoundTripsAndUpdatesReplaceTheSenders()
		{
			ENPyEventAddin first = Addin(new ENCConnection(), Script, "System.Windows.Forms.TextBox", "mark(sender)");
			// The element that AppendData returns is what the second add-in is built from.
			XmlElement saved = first.AppendData(Xml("<root/>"), "save");
			((IDisposable)first).Dispose();
			// Dispose unbinds the handler, so Tag stays null.
			notes.Text = "1";
			Assert.Null(notes.Tag);

			ENPyEventAddin second = new ENPyEventAddin(Host(new ENCConnection()), saved);
			notes.Text = "2";
			Assert.Equal("seen 2", notes.Tag);

			// Only the path changes, to Other: the update unbinds notes, which keeps 'seen 2', and
			// binds other.
			second.UpdateConfiguration(Xml(AddinXml(Script, "System.Windows.Forms.TextBox", "mark(sender)").Replace("Notes", "Other")));
			notes.Text = "3";
			other.Text = "4";
			Assert.Equal("seen 2", notes.Tag);
			Assert.Equal("seen 4", other.Tag);
		}
	}
}
