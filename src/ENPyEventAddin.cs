/*
 * Hooks events through one Python script and a list of event senders whose ENPyEventHandler
 * objects attach to events, and it owns the process-wide Python engine that ENPyCommand also uses.
 * The script runs once into a module on the first EngineModule access. Changing the script
 * detaches every handler, discards the module and then asks each handler to update. The
 * configuration is a single element holding the script as CDATA plus one child per event sender,
 * and it is edited in a dialog through the managed-container and managed-object interfaces.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using LanveTec.ENFramework;
using LanveTec.ENStandard;
using LanveTec.ENFramework.Client;
using LanveTec.Controls;
using IronPython.Hosting;
using IronPython.Modules;
using IronPython.Runtime;
using IronPython.Runtime.Exceptions;

namespace LanveTec.ENPython
{
	/// <summary>
	/// This Addin hooks framework or application events.
	/// </summary>
	public class ENPyEventAddin : XmlConfigAddin, IENCConfigurableAddin, IManagedContainer, IManagedObject, ScriptTextContainer, IDisposable
	{
		/// <summary>
		/// Stays null if the configuration has no CDATA child, which is why EngineModule tests it
		/// with IsNullOrEmpty.
		/// </summary>
		private string mScriptText = null;
		private EngineModule engineModule = null;
		private ENPyEventSenders eventSenders;
		/// <summary>
		/// Static, so one engine and its clr module are shared by every instance in the process;
		/// both are created on the first Engine access.
		/// </summary>
		static private PythonEngine mEngine = null;
		static private ClrModule mClr = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public ENPyEventAddin(IAddinHost host) : base(host)
		{
			InitializeMembers(ConfigXmlElement);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ENPyEventAddin(IAddinHost host, XmlElement contents) : base(host, contents)
		{
			InitializeMembers(ConfigXmlElement);
		}

		/// <summary>
		/// ScriptText
		/// </summary>
		public string ScriptText {
			get { return mScriptText; }
			set {
				// Handlers are removed before the module is dropped and updated only afterwards,
				// so none are left attached through the old script.
				if (mScriptText != value) {
					mScriptText = value;
					RemoveEventHandlers();
					engineModule = null;
					UpdateEventHandlers();
					Saved = false;
				}
			}
		}

		private void RemoveEventHandlers()
		{
			if (eventSenders != null) {
				foreach (ENPyEventSender eventSender in eventSenders) {
					foreach (ENPyEventHandler eventHandler in eventSender.EventHandlers) {
						eventHandler.RemoveEventHandler();
					}
				}
			}
		}

		private void UpdateEventHandlers()
		{
			if (eventSenders != null) {
				foreach (ENPyEventSender eventSender in eventSenders) {
					foreach (ENPyEventHandler eventHandler in eventSender.EventHandlers) {
						eventHandler.UpdateEventHandler();
					}
				}
			}
		}

		/// <summary>
		/// ToString
		/// </summary>
		public override string ToString()
		{
			return Host.ToString();
		}

		/// <summary>
		/// EngineModule
		/// </summary>
		public EngineModule EngineModule
		{
			get {
				// Built the same way as ENPyCommand.EngineModule: a failure resets the field to
				// null, and syntax errors carry their line and column.
				if (engineModule == null) {
					PythonEngine engine = Engine;
					engineModule = engine.CreateModule();
					if (!string.IsNullOrEmpty(this.ScriptText)) {
						try {
							engine.Execute(this.ScriptText, engineModule);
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

		internal static PythonEngine Engine
		{
			get {
				// Imports the clr module and adds references by partial name to four framework
				// assemblies, so scripts can import their namespaces.
				if (mEngine == null) {
					mEngine = new PythonEngine();
					mClr = (ClrModule)mEngine.Import("clr");
					if (mClr != null) {
						mClr.AddReferenceByPartialName(new string[]{"ENFramework"});
						mClr.AddReferenceByPartialName(new string[]{"ENClient"});
						mClr.AddReferenceByPartialName(new string[]{"ENServer"});
						mClr.AddReferenceByPartialName(new string[]{"ENStandard"});
					}
				}
				return mEngine;
			}
		}

		internal static ClrModule ClrModule {
			get {
				// Reads Engine only to force its creation, because mClr is assigned there.
				if (mEngine == null) {
					PythonEngine engine = ENPyEventAddin.Engine;
				}
				return mClr;
			}
		}

		/// <summary>
		/// InitializeMembers
		/// </summary>
		protected void InitializeMembers(XmlElement initialData)
		{
			// Takes the first CDATA child as the script and assigns the field directly, so no
			// handlers are reset and Saved is left untouched; the senders are built from the
			// eventSender children of ConfigXmlElement.
			foreach (XmlNode childNode in initialData.ChildNodes) {
				if (childNode is System.Xml.XmlCDataSection) {
					mScriptText = ((System.Xml.XmlCDataSection)(childNode)).Data;
					break;
				}
			}
			this.eventSenders = new ENPyEventSenders(this, ConfigXmlElement.SelectNodes("eventSender"));
		}

		/// <summary>
		/// UpdateMembers
		/// </summary>
		protected override void UpdateMembers(XmlElement contents)
		{
			// Setting ScriptText rebinds handlers on the existing senders when the script changes;
			// those handlers are then removed and replaced with senders built from contents, and
			// Saved is cleared unconditionally.
			foreach (XmlNode childNode in contents.ChildNodes) {
				if (childNode is System.Xml.XmlCDataSection) {
					this.ScriptText = ((System.Xml.XmlCDataSection)(childNode)).Data;
					break;
				}
			}
			RemoveEventHandlers();
			this.eventSenders = new ENPyEventSenders(this, contents.SelectNodes("eventSender"));
			Saved = false;
		}

		/// <summary>
		/// NodeName
		/// </summary>
		protected override string NodeName {
			get { return "pythonAddin"; }
		}

		/// <summary>
		/// AppendData
		/// </summary>
		public override XmlElement AppendData(XmlElement rootNode, string depth)
		{
			// Writes the script CDATA first and then each sender's data, matching what
			// InitializeMembers reads back.
			XmlElement top = rootNode.OwnerDocument.CreateElement(NodeName);
			rootNode.AppendChild(top);
			XmlCDataSection script = rootNode.OwnerDocument.CreateCDataSection(this.ScriptText);
			top.AppendChild(script);
			foreach (ENPyEventSender eventSender in this.EventSenders) {
				eventSender.AppendData(top);
			}
			return top;
		}

		#region IENCConfigurableAddin Members

		bool IENCConfigurableAddin.Properties()
		{
			using (ENPyEventAddinForm configForm = new ENPyEventAddinForm()) {
				configForm.Text = this.Host.Name + " Properties";
				((ENCConnection)this.Host.Connection).InitializeFormControlIcon(configForm);

				// The dialog edits this object in place through the container interfaces, so
				// changes already exist before OK or Cancel is chosen.
				configForm.RootContainer = this;

				if (configForm.ShowDialog() == DialogResult.OK) {
					UpdateEventHandlers();
					XmlDocument doc = new XmlDocument();
					XmlElement root = doc.CreateElement("root");
					this.ConfigXmlElement = this.AppendData(root, "save");
					Saved = false;
					// Saved was set false on the line above, so OK always returns true.
					if (!Saved) {
						return true;
					}
				} else {
					// Cancel detaches any handlers the dialog may have bound and reloads the
					// script and senders from the last saved XML, into a new module.
					RemoveEventHandlers();
					engineModule = null;
					InitializeMembers(this.ConfigXmlElement);
				}
				return false;
			}
		}

		#endregion

		internal ENPyEventSenders EventSenders
		{
			get {
				if (eventSenders == null) {
					// Built lazily from ConfigXmlElement if no senders exist yet.
					this.eventSenders = new ENPyEventSenders(this, ConfigXmlElement.SelectNodes("eventSender"));
				}
				return eventSenders;
			}
		}

		#region IManagedContainer Members

		/// <summary>
		/// GetManagedLists
		/// </summary>
		IEnumerable<IManagedCollection> IManagedContainer.GetManagedLists()
		{
			List<IManagedCollection> lists = new List<IManagedCollection>();
			lists.Add(EventSenders);
			return lists;
		}

		#endregion

		#region IManagedObject Members

		UserControl IManagedObject.CreateControl()
		{
			LanveTec.Controls.EventHandlerControl handlerControl = new EventHandlerControl();
			// The editor control reads and writes the script through this object's ScriptText.
			handlerControl.ScriptTextContainer = this;
			return handlerControl;
		}

		string IManagedObject.Description
		{
			get { return Description(DescriptionUsages.Message); }
		}

		string IManagedObject.TitleDescription
		{
			get { return Description(DescriptionUsages.Title); }
		}

		bool IManagedObject.IsDeleteVisible
		{
			// Delete, rename and properties are hidden for this node; the matching methods throw
			// NotSupportedException.
			get { return false; }
		}

		bool IManagedObject.IsRenameVisible
		{
			get { return false; }
		}

		bool IManagedObject.IsPropertiesVisible
		{
			get { return false; }
		}

		void IManagedObject.Delete()
		{
			throw new NotSupportedException();
		}

		void IManagedObject.Rename(string newName)
		{
			throw new NotSupportedException();
		}

		void IManagedObject.Move(int delta)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			// Detaches every handler of every sender.
			RemoveEventHandlers();
		}

		#endregion
	}
}
