// The example host: it plays the host program's part for the add-ins of ENPython.dll and no more.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using LanveTec.ENFramework;
using LanveTec.ENFramework.Client;
using LanveTec.ENPython;
using LanveTec.ENStandard;
using QuestionEventArgs = LanveTec.ENStandard.QuestionEventArgs;

namespace LanveTec.ENPythonExample
{
	static class Program
	{
		/// <summary>
		/// Usage: ENPythonExample.exe addins.xml
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// With no argument, the configuration is read from addins.xml in the working
			// directory.
			Application.Run(new HostForm(args.Length > 0 ? args[0] : "addins.xml"));
		}
	}

	/// <summary>
	/// The window, with one tool per command add-in and an Add-ins menu for the configurable ones. It is the
	/// connection view that the commands' Clicked gets as sender.
	/// </summary>
	class HostForm : Form, ICollectionView
	{
		private string configPath;
		private XmlDocument config = new XmlDocument();
		/// <summary>
		/// Each add-in by its element in the configuration file.
		/// </summary>
		private Dictionary<XmlElement, object> addins = new Dictionary<XmlElement, object>();
		private ToolStrip tools = new ToolStrip();
		private ENCConnection connection = new ENCConnection();

		public HostForm(string configPath)
		{
			this.configPath = configPath;
			Text = "ENPython example host";
			ClientSize = new System.Drawing.Size(480, 320);
			Button run = new Button();
			run.Name = run.Text = "Run";
			run.SetBounds(12, 64, 80, 25);
			TextBox notes = new TextBox();
			notes.Name = "Notes";
			notes.Multiline = true;
			notes.SetBounds(12, 96, 456, 212);
			// Each edit of the notes asks the commands again. BeginInvoke queues the rebuild until
			// after the text change has been handled.
			notes.TextChanged += delegate { BeginInvoke(new MethodInvoker(RefreshTools)); };
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem addinsMenu = new ToolStripMenuItem("Add-ins");
			menu.Items.Add(addinsMenu);
			Controls.AddRange(new Control[] { notes, run, tools, menu });
			MainMenuStrip = menu;

			// Every add-in host gets this same container, holding the run button and notes box
			// under their Names, and the same connection.
			ENContainer container = new ENContainer(Text);
			container.Children.Add(run.Name, run);
			container.Children.Add(notes.Name, notes);
			config.Load(configPath);
			// Each addin element under the root makes one add-in. Its class attribute is looked up
			// in the ENPython assembly, and GetType with true throws on an unknown class, so a bad
			// entry stops the form from being built.
			foreach (XmlElement element in config.DocumentElement.SelectNodes("addin"))
			{
				IAddinHost host = new AddinHost(element.GetAttribute("name"), connection, container);
				Type type = typeof(ENPyEventAddin).Assembly.GetType(element.GetAttribute("class"), true);
				XmlElement contents = element.SelectSingleNode("*") as XmlElement;
				// The first child element goes to the add-in only if its class has an (IAddinHost,
				// XmlElement) constructor. Otherwise the one-argument constructor is used and the
				// contents are ignored.
				bool withContents = contents != null && type.GetConstructor(new Type[] { typeof(IAddinHost), typeof(XmlElement) }) != null;
				object addin = withContents ? Activator.CreateInstance(type, host, contents) : Activator.CreateInstance(type, host);
				addins.Add(element, addin);
				IENCConfigurableAddin configurable = addin as IENCConfigurableAddin;
				if (configurable != null)
				{
					// The configuration is saved only when Properties reports a change. The tools
					// are rebuilt either way, and an exception is shown under the add-in's name.
					addinsMenu.DropDownItems.Add(host.Name + " Properties...", null, delegate {
						Run(host.Name, delegate {
							if (configurable.Properties())
							{
								SaveConfiguration();
							}
						});
						RefreshTools();
					});
				}
			}
			// The tool bar is first built once the window is shown.
			Shown += delegate { RefreshTools(); };
			FormClosed += delegate {
				foreach (object addin in addins.Values)
				{
					if (addin is IDisposable)
					{
						((IDisposable)addin).Dispose();
					}
				}
			};
		}

		/// <summary>
		/// Writes every configured add-in's element back into the configuration file.
		/// </summary>
		private void SaveConfiguration()
		{
			foreach (KeyValuePair<XmlElement, object> pair in addins)
			{
				// Only XmlConfigAddin add-ins are written, and the other elements are kept as
				// loaded. The old contents are dropped and replaced by an imported copy of the
				// add-in's element, and then the whole file is saved.
				XmlConfigAddin addin = pair.Value as XmlConfigAddin;
				if (addin != null)
				{
					pair.Key.InnerXml = "";
					pair.Key.AppendChild(config.ImportNode(addin.ConfigXmlElement, true));
					addin.Saved = true;
				}
			}
			config.Save(configPath);
		}

		/// <summary>
		/// Asks each command whether it is visible and enabled and what its style is.
		/// </summary>
		private void RefreshTools()
		{
			// The tool bar is rebuilt from scratch each time, with one tool per visible command.
			tools.Items.Clear();
			foreach (KeyValuePair<XmlElement, object> pair in addins)
			{
				IENCommand command = pair.Value as IENCommand;
				string name = pair.Key.GetAttribute("name");
				if (command == null)
				{
					continue;
				}
				try
				{
					// Both answers start as true, so a command that leaves them alone is shown and
					// enabled.
					QuestionEventArgs visible = new QuestionEventArgs(true);
					QuestionEventArgs enabled = new QuestionEventArgs(true);
					ToolGetTypeEventArgs style = new ToolGetTypeEventArgs();
					command.GetIsVisible(this, visible);
					command.GetIsEnabled(this, enabled);
					command.GetStyle(this, style);
					if (!visible.Answer)
					{
						continue;
					}
					ToolStripItem tool;
					if (style.Type == ToolType.DropDown)
					{
						ToolStripSplitButton dropDown = new ToolStripSplitButton(name);
						dropDown.ButtonClick += delegate { RunCommand(name, delegate { command.Clicked(this, new ToolClickedEventArgs()); }); };
						// The menu is asked for on every opening. Its items are plain strings, and
						// the clicked item's text is passed back to MenuClicked.
						dropDown.DropDownOpening += delegate {
							ToolMenuLoadEventArgs menus = new ToolMenuLoadEventArgs();
							Run(name, delegate { command.LoadMenus(this, menus); });
							dropDown.DropDownItems.Clear();
							foreach (string item in menus.Items)
							{
								dropDown.DropDownItems.Add(item);
							}
						};
						dropDown.DropDownItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e) {
							RunCommand(name, delegate { command.MenuClicked(this, new ToolMenuItemClickedEventArgs(e.ClickedItem.Text)); });
						};
						tool = dropDown;
					}
					else
					{
						tool = new ToolStripButton(name);
						tool.Click += delegate { RunCommand(name, delegate { command.Clicked(this, new ToolClickedEventArgs()); }); };
					}
					tool.Enabled = enabled.Answer;
					tools.Items.Add(tool);
				}
				catch (Exception exception)
				{
					// A failing command is only written to the report, not shown, and gets no
					// tool. The other commands are still asked.
					ErrorReport.Write(exception, name, connection);
				}
			}
		}

		private void Run(string name, MethodInvoker call)
		{
			try
			{
				call();
			}
			catch (Exception exception)
			{
				ErrorReport.Show(exception, name, connection);
			}
		}

		/// <summary>
		/// The tools are asked again once the command has finished.
		/// </summary>
		private void RunCommand(string name, MethodInvoker call)
		{
			Run(name, call);
			// The rebuild is queued rather than called, so the tool bar is cleared only after the
			// clicked tool's event has returned.
			BeginInvoke(new MethodInvoker(RefreshTools));
		}
	}
}
