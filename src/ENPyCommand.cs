/*
 * Implements a host command whose enabled and visible queries, style, menu loading, menu clicks
 * and clicks are each handled by a Python script kept in the add-in's XML configuration. The
 * scripts are read from the CDATA children of named elements when the command is constructed or
 * updated, are edited in a properties dialog, and are written back by AppendData in the same
 * element layout. On its first event, each script is compiled into a delegate taking sender and e,
 * bound to one shared module that first runs the initialize script. Changing any script discards
 * the module and every cached delegate, so the next event recompiles; an empty script makes its
 * event do nothing.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using LanveTec.ENFramework;
using LanveTec.ENStandard;
using QuestionEventArgs = LanveTec.ENStandard.QuestionEventArgs;
using LanveTec.ENFramework.Client;
using IronPython.Hosting;
using IronPython.Runtime;
using IronPython.Runtime.Exceptions;

namespace LanveTec.ENPython
{
	/// <summary>
	/// Summary description for ENPyCommand.
	/// </summary>
	public class ENPyCommand : XmlConfigAddin, IENCConfigurableAddin, IENCommand
	{
		/// <summary>
		/// Module shared by every compiled event delegate; null until EngineModule first builds it,
		/// and set back to null whenever the scripts change.
		/// </summary>
		private IronPython.Hosting.EngineModule engineModule = null;
		/// <summary>
		/// Script text for each configuration element; after InitializeMembers each holds either
		/// the CDATA text or an empty string, which lets the event methods test Length without a
		/// null check.
		/// </summary>
		private string initializeScript = null;
		private string getIsEnabledScript = null;
		private string getIsVisibleScript = null;
		private string getStyleScript = null;
		private string loadMenusScript = null;
		private string menuClickedScript = null;
		private string clickedScript = null;
		/// <summary>
		/// Compiled delegates cached per script; null means not yet compiled from the current
		/// script text.
		/// </summary>
		private EventHandler<QuestionEventArgs> getIsEnabledDelegate = null;
		private EventHandler<QuestionEventArgs> getIsVisibleDelegate = null;
		private EventHandler<ToolGetTypeEventArgs> getStyleDelegate = null;
		private EventHandler<ToolMenuLoadEventArgs> loadMenusDelegate = null;
		private EventHandler<ToolMenuItemClickedEventArgs> menuClickedDelegate = null;
		private EventHandler<ToolClickedEventArgs> clickedDelegate = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ENPyCommand(IAddinHost host) : base(host)
		{
			// Reads the scripts from the base class's ConfigXmlElement rather than from a
			// constructor argument.
			InitializeMembers(ConfigXmlElement);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ENPyCommand(IAddinHost host, XmlElement contents) : base(host, contents)
		{
			// Like the other constructor, this reads from ConfigXmlElement rather than directly
			// from contents.
			InitializeMembers(ConfigXmlElement);
		}

		/// <summary>
		/// InitializeMembers
		/// </summary>
		protected void InitializeMembers(XmlElement initialData)
		{
			// Assigns the fields directly instead of going through the properties, so loading the
			// configuration does not clear Saved.
			initializeScript = GetConfigScript((XmlElement)initialData.SelectSingleNode("initializeScript"));
			getIsEnabledScript = GetConfigScript((XmlElement)initialData.SelectSingleNode("getIsEnabledScript"));
			getIsVisibleScript = GetConfigScript((XmlElement)initialData.SelectSingleNode("getIsVisibleScript"));
			getStyleScript = GetConfigScript((XmlElement)initialData.SelectSingleNode("getStyleScript"));
			loadMenusScript = GetConfigScript((XmlElement)initialData.SelectSingleNode("loadMenusScript"));
			menuClickedScript = GetConfigScript((XmlElement)initialData.SelectSingleNode("menuClickedScript"));
			clickedScript = GetConfigScript((XmlElement)initialData.SelectSingleNode("clickedScript"));
		}

		/// <summary>
		/// GetConfigScript
		/// </summary>
		private string GetConfigScript(XmlElement element)
		{
			// A missing element yields an empty script; otherwise the first CDATA child wins, so
			// <clickedScript><![CDATA[x = 1]]></clickedScript> gives "x = 1", while text stored
			// without a CDATA section reads as empty.
			if (element == null) {
				return "";
			}
			foreach (XmlNode childNode in element.ChildNodes) {
				if (childNode is System.Xml.XmlCDataSection) {
					return ((System.Xml.XmlCDataSection)(childNode)).Data;
				}
			}
			return "";
		}

		/// <summary>
		/// Each script property clears Saved only when the value actually differs, so writing back
		/// an unchanged script leaves Saved as it was; Properties relies on this to detect edits.
		/// </summary>
		private string InitializeScript {
			get { return initializeScript; }
			set {
				if (initializeScript != value) {
					initializeScript = value;
					Saved = false;
				}
			}
		}

		private string GetIsEnabledScript {
			get { return getIsEnabledScript; }
			set {
				if (getIsEnabledScript != value) {
					getIsEnabledScript = value;
					Saved = false;
				}
			}
		}

		private string GetIsVisibleScript {
			get { return getIsVisibleScript; }
			set {
				if (getIsVisibleScript != value) {
					getIsVisibleScript = value;
					Saved = false;
				}
			}
		}

		private string GetStyleScript {
			get { return getStyleScript; }
			set {
				if (getStyleScript != value) {
					getStyleScript = value;
					Saved = false;
				}
			}
		}

		private string LoadMenusScript {
			get { return loadMenusScript; }
			set {
				if (loadMenusScript != value) {
					loadMenusScript = value;
					Saved = false;
				}
			}
		}

		private string MenuClickedScript {
			get { return menuClickedScript; }
			set {
				if (menuClickedScript != value) {
					menuClickedScript = value;
					Saved = false;
				}
			}
		}

		private string ClickedScript {
			get { return clickedScript; }
			set {
				if (clickedScript != value) {
					clickedScript = value;
					Saved = false;
				}
			}
		}

		/// <summary>
		/// UpdateMembers
		/// </summary>
		protected override void UpdateMembers(XmlElement contents)
		{
			// Unlike InitializeMembers, this assigns through the properties, so any script that
			// differs from the current one clears Saved.
			InitializeScript = GetConfigScript((XmlElement)contents.SelectSingleNode("initializeScript"));
			GetIsEnabledScript = GetConfigScript((XmlElement)contents.SelectSingleNode("getIsEnabledScript"));
			GetIsVisibleScript = GetConfigScript((XmlElement)contents.SelectSingleNode("getIsVisibleScript"));
			GetStyleScript = GetConfigScript((XmlElement)contents.SelectSingleNode("getStyleScript"));
			LoadMenusScript = GetConfigScript((XmlElement)contents.SelectSingleNode("loadMenusScript"));
			MenuClickedScript = GetConfigScript((XmlElement)contents.SelectSingleNode("menuClickedScript"));
			ClickedScript = GetConfigScript((XmlElement)contents.SelectSingleNode("clickedScript"));
			// The module and every delegate were compiled from the old scripts, so they are dropped
			// and rebuilt from the new ones on the next event.
			engineModule = null;
			getIsEnabledDelegate = null;
			getIsVisibleDelegate = null;
			getStyleDelegate = null;
			loadMenusDelegate = null;
			menuClickedDelegate = null;
			clickedDelegate = null;
		}

		/// <summary>
		/// NodeName
		/// </summary>
		protected override string NodeName {
			// Element name written by AppendData for this command.
			get { return "pythonCommand"; }
		}

		/// <summary>
		/// AppendData
		/// </summary>
		public override XmlElement AppendData(XmlElement rootNode, string depth)
		{
			// Writes one child element per script under a new top element, each holding its script
			// as a CDATA section, using the same element names GetConfigScript looks for, so the
			// output reloads through InitializeMembers.
			XmlElement top = rootNode.OwnerDocument.CreateElement(NodeName);
			rootNode.AppendChild(top);
			XmlCDataSection script;
			XmlElement element = rootNode.OwnerDocument.CreateElement("initializeScript");
			top.AppendChild(element);
			script = rootNode.OwnerDocument.CreateCDataSection(InitializeScript);
			element.AppendChild(script);
			element = rootNode.OwnerDocument.CreateElement("getIsEnabledScript");
			top.AppendChild(element);
			script = rootNode.OwnerDocument.CreateCDataSection(GetIsEnabledScript);
			element.AppendChild(script);
			element = rootNode.OwnerDocument.CreateElement("getIsVisibleScript");
			top.AppendChild(element);
			script = rootNode.OwnerDocument.CreateCDataSection(GetIsVisibleScript);
			element.AppendChild(script);
			element = rootNode.OwnerDocument.CreateElement("getStyleScript");
			top.AppendChild(element);
			script = rootNode.OwnerDocument.CreateCDataSection(GetStyleScript);
			element.AppendChild(script);
			element = rootNode.OwnerDocument.CreateElement("loadMenusScript");
			top.AppendChild(element);
			script = rootNode.OwnerDocument.CreateCDataSection(LoadMenusScript);
			element.AppendChild(script);
			element = rootNode.OwnerDocument.CreateElement("menuClickedScript");
			top.AppendChild(element);
			script = rootNode.OwnerDocument.CreateCDataSection(MenuClickedScript);
			element.AppendChild(script);
			element = rootNode.OwnerDocument.CreateElement("clickedScript");
			top.AppendChild(element);
			script = rootNode.OwnerDocument.CreateCDataSection(ClickedScript);
			element.AppendChild(script);
			return top;
		}

		#region IENCConfigurableAddin Members

		/// <summary>
		/// Returns true only when OK was pressed and Saved is false afterwards; in that case
		/// compiled state is dropped and ConfigXmlElement is regenerated, while Cancel re-reads the
		/// scripts from ConfigXmlElement.
		/// </summary>
		bool IENCConfigurableAddin.Properties()
		{
			using (ENPyCommandForm configForm = new ENPyCommandForm()) {
				configForm.Text = this.Host.Name + " Properties";
				((ENCConnection)this.Host.Connection).InitializeFormControlIcon(configForm);

				// The dialog's script slots are positional: slot 0 is the initialize script
				// through slot 6 for clicks, and the read-back below must use the same order.
				configForm.Scripts[0] = this.InitializeScript;
				configForm.Scripts[1] = this.GetIsEnabledScript;
				configForm.Scripts[2] = this.GetIsVisibleScript;
				configForm.Scripts[3] = this.GetStyleScript;
				configForm.Scripts[4] = this.LoadMenusScript;
				configForm.Scripts[5] = this.MenuClickedScript;
				configForm.Scripts[6] = this.ClickedScript;

				if (configForm.ShowDialog() == DialogResult.OK) {
					this.InitializeScript = configForm.Scripts[0];
					this.GetIsEnabledScript = configForm.Scripts[1];
					this.GetIsVisibleScript = configForm.Scripts[2];
					this.GetStyleScript = configForm.Scripts[3];
					this.LoadMenusScript = configForm.Scripts[4];
					this.MenuClickedScript = configForm.Scripts[5];
					this.ClickedScript = configForm.Scripts[6];
					// Saved is false here if any setter above saw a changed script, or if the
					// command was already unsaved before the dialog opened.
					if (!this.Saved) {
						engineModule = null;
						getIsEnabledDelegate = null;
						getIsVisibleDelegate = null;
						getStyleDelegate = null;
						loadMenusDelegate = null;
						menuClickedDelegate = null;
						clickedDelegate = null;
						// A throwaway document gives AppendData an owner document; the element it
						// returns becomes the new configuration.
						XmlDocument doc = new XmlDocument();
						XmlElement root = doc.CreateElement("root");
						this.ConfigXmlElement = this.AppendData(root, "save");
						return true;
					}
				} else {
					InitializeMembers(ConfigXmlElement);
				}
				// Reached after Cancel or when OK changed nothing, so the caller sees no
				// modification.
				return false;
			}
		}

		#endregion

		/// <summary>
		/// EngineModule
		/// </summary>
		public IronPython.Hosting.EngineModule EngineModule
		{
			get {
				if (engineModule == null) {
					// Creates a module on the shared engine and runs the initialize script into
					// it, so names it defines are visible to every event delegate. On any failure
					// the field is reset to null, so the next access retries instead of keeping a
					// partly initialized module; syntax errors are rethrown with their line and
					// column in the message.
					IronPython.Hosting.PythonEngine engine = ENPyEventAddin.Engine;
					engineModule = engine.CreateModule();
					if (InitializeScript.Length > 0) {
						try {
							engine.Execute(InitializeScript, engineModule);
						} catch (PythonSyntaxErrorException syntaxException) {
							engineModule = null;
							throw FrameworkException.Propagate("syntax error on line " + syntaxException.Line.ToString() + ", column " + syntaxException.Column.ToString() + ": " + syntaxException.Message, syntaxException);
						} catch (Exception) {
							engineModule = null;
							throw;
						}
					}
				}
				return engineModule;
			}
		}

		#region IENCommand Members

		void IENCommand.GetIsEnabled(object sender, QuestionEventArgs e)
		{
			// With no script the method returns without touching e.
			if (GetIsEnabledScript.Length == 0) {
				return;
			}
			// Names under which the Python body sees the two event arguments.
			string[] argNames = {"sender", "e"};
			// Compile failures, including those raised while building EngineModule, are written
			// through ErrorReport and rethrown; exceptions thrown while running the delegate are
			// not caught here.
			try {
				if (getIsEnabledDelegate == null) {
					getIsEnabledDelegate = ENPyEventAddin.Engine.CreateMethod<EventHandler<QuestionEventArgs>>(GetIsEnabledScript, argNames, this.EngineModule);
				}
			} catch (Exception exception) {
				ErrorReport.Write(exception, "Error Compiling getIsEnabledDelegate", this.Host.Connection);
				throw;
			}
			getIsEnabledDelegate(sender, e);
		}

		void IENCommand.GetIsVisible(object sender, QuestionEventArgs e)
		{
			// With no script the method returns without touching e.
			if (GetIsVisibleScript.Length == 0) {
				return;
			}
			string[] argNames = {"sender", "e"};
			try {
				// Compiled once per script; UpdateMembers and Properties reset this field when the
				// text changes.
				if (this.getIsVisibleDelegate == null) {
					getIsVisibleDelegate = ENPyEventAddin.Engine.CreateMethod<EventHandler<QuestionEventArgs>>(GetIsVisibleScript, argNames, this.EngineModule);
				}
			} catch (Exception exception) {
				ErrorReport.Write(exception, "Error Compiling getIsVisibleDelegate", this.Host.Connection);
				throw;
			}
			getIsVisibleDelegate(sender, e);
		}

		void IENCommand.GetStyle(object sender, ToolGetTypeEventArgs e)
		{
			// Follows the same pattern as the query methods, but compile errors here propagate
			// without being written through ErrorReport.
			if (GetStyleScript.Length == 0) {
				return;
			}
			string[] argNames = {"sender", "e"};
			if (getStyleDelegate == null) {
				getStyleDelegate = ENPyEventAddin.Engine.CreateMethod<EventHandler<ToolGetTypeEventArgs>>(GetStyleScript, argNames, this.EngineModule);
			}
			getStyleDelegate(sender, e);
		}

		void IENCommand.LoadMenus(object sender, ToolMenuLoadEventArgs e)
		{
			if (LoadMenusScript.Length == 0) {
				return;
			}
			string[] argNames = {"sender", "e"};
			if (loadMenusDelegate == null) {
				// Compiled lazily against the shared module; any exception propagates to the
				// caller.
				loadMenusDelegate = ENPyEventAddin.Engine.CreateMethod<EventHandler<ToolMenuLoadEventArgs>>(LoadMenusScript, argNames, this.EngineModule);
			}
			loadMenusDelegate(sender, e);
		}

		void IENCommand.MenuClicked(object sender, ToolMenuItemClickedEventArgs e)
		{
			if (MenuClickedScript.Length == 0) {
				return;
			}
			string[] argNames = {"sender", "e"};
			if (menuClickedDelegate == null) {
				// Compiled lazily against the shared module; any exception propagates to the
				// caller.
				menuClickedDelegate = ENPyEventAddin.Engine.CreateMethod<EventHandler<ToolMenuItemClickedEventArgs>>(MenuClickedScript, argNames, this.EngineModule);
			}
			menuClickedDelegate(sender, e);
		}

		void IENCommand.Clicked(object sender, ToolClickedEventArgs e)
		{
			if (ClickedScript.Length == 0) {
				return;
			}
			string[] argNames = {"sender", "e"};
			if (clickedDelegate == null) {
				// Compiled lazily against the shared module; any exception propagates to the
				// caller.
				clickedDelegate = ENPyEventAddin.Engine.CreateMethod<EventHandler<ToolClickedEventArgs>>(ClickedScript, argNames, this.EngineModule);
			}
			clickedDelegate(sender, e);
		}

		#endregion
	}
}
