/*
 * Describes one event source: an assembly and class name that fix the expected type, an optional
 * XML path that finds the object from the host's container, and the handlers for its events. It
 * round-trips through an eventSender element with name, assembly and class attributes, the path as
 * CDATA, and child eventHandler elements. Sender resolves the object each time it is read, and
 * handlers use it to attach and detach. Deleting the sender disposes every handler and removes the
 * sender from the addin's list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.IO;

using LanveTec.ENFramework;
using LanveTec.ENFramework.Client;
using LanveTec.ENStandard;
using LanveTec.Controls;

namespace LanveTec.ENPython
{
	public class ENPyEventSender : IManagedContainer
	{
		string name;
		string assemblyName;
		string className;
		string path;
		ENPyEventHandlers eventHandlers;
		ENPyEventAddin eventAddin;

		internal ENPyEventSender(ENPyEventAddin eventAddin)
		{
			this.eventAddin = eventAddin;
			name = "";
			assemblyName = "";
			className = "";
			path = "";
			eventHandlers = new ENPyEventHandlers(this);
		}

		internal ENPyEventSender(ENPyEventAddin eventAddin, XmlElement initialData)
		{
			this.eventAddin = eventAddin;
			name = initialData.GetAttribute("name");
			assemblyName = initialData.GetAttribute("assembly");
			className = initialData.GetAttribute("class");

			// Only the first CDATA child is taken as the path.
			foreach (XmlNode node in initialData.ChildNodes)
			{
				if (node is XmlCDataSection)
				{
					path = (node as XmlCDataSection).Data;
					break;
				}
			}

			// Handlers are built only after name, assembly, class and path are set, because each
			// handler's constructor reads Sender, which depends on all of them.
			eventHandlers = new ENPyEventHandlers(this);
			foreach (XmlElement node in initialData.SelectNodes("eventHandler"))
			{
				ENPyEventHandler eventHandler = new ENPyEventHandler(this, node);
				eventHandlers.Add(eventHandler);
			}
		}

		internal void AppendData(XmlElement rootObject)
		{
			XmlElement eventSenderElement = (XmlElement)rootObject.AppendChild(rootObject.OwnerDocument.CreateElement("eventSender"));
			eventSenderElement.SetAttribute("name", name);
			eventSenderElement.SetAttribute("assembly", assemblyName);
			eventSenderElement.SetAttribute("class", className);

			XmlCDataSection cdata = rootObject.OwnerDocument.CreateCDataSection(path);
			eventSenderElement.AppendChild(cdata);

			foreach (ENPyEventHandler eventHandler in EventHandlers)
			{
				eventHandler.AppendData(eventSenderElement);
			}
		}

		internal string AssemblyName
		{
			get { return assemblyName; }
			set { assemblyName = value; }
		}

		internal string ClassName
		{
			get { return className; }
			set { className = value; }
		}

		internal string Name
		{
			get { return name; }
			set { name = value;	}
		}

		internal string Path
		{
			get { return path; }
			set { path = value; }
		}

		internal ENPyEventAddin EventAddin
		{
			get { return eventAddin; }
		}

		internal Type SenderType
		{
			get
			{
				// The assembly is loaded again on each read; a class not found in it gives null.
				Assembly assembly = LoadAssembly(assemblyName);

				if (assembly == null)
				{
					return null;
				}
				else
				{
					return assembly.GetType(ClassName);
				}
			}
		}


		private Assembly LoadAssembly(string assemblyName)
		{
			try
			{
				// LoadFrom treats the name as a file path. When that file is missing, Load treats
				// it as an assembly name instead; other failures propagate.
				return Assembly.LoadFrom(assemblyName);
			}
			catch (FileNotFoundException)
			{
				return Assembly.Load(assemblyName);
			}
		}

		internal ENPyEventHandlers EventHandlers
		{
			get
			{
				if (eventHandlers == null)
				{
					eventHandlers = new ENPyEventHandlers(this);
				}

				return eventHandlers;
			}
		}

		internal object Sender
		{
			get
			{
				object sender;

				// A null or empty path makes the host container itself the sender.
				if (path == null || path.Length == 0)
				{
					sender = EventAddin.Host.Container;
				}
				else
				{
					XmlDocument pathDoc = new XmlDocument();
					// The path is an XML fragment whose root element the connection resolves
					// relative to the container; an unresolved path throws and does not return
					// null.
					pathDoc.LoadXml(path);

					sender = EventAddin.Host.Connection.Resolve(pathDoc.DocumentElement, EventAddin.Host.Container);

					if (sender == null)
					{
						throw new NullReferenceException(String.Format(
							"can not resolve path \"{0}\" from {1}", path, 
							EventAddin.Host.Container.Description()));
					}
				}

				Type senderType = SenderType;

				// Returns null when the type cannot be loaded or the object is not an instance of
				// it. A ClassName that names a base type of the object's runtime type still
				// matches.
				if (senderType != null && senderType.IsAssignableFrom(sender.GetType()))
				{
					return sender;
				}
				else
				{
					return null;
				}
			}
		}

		public override string ToString()
		{
			return name;
		}

		#region IManagedContainer Members

		IEnumerable<IManagedCollection> IManagedContainer.GetManagedLists()
		{
			List<IManagedCollection> lists = new List<IManagedCollection>();
			lists.Add(EventHandlers);
			return lists;
		}

		#endregion

		#region IManagedObject Members

		UserControl IManagedObject.CreateControl()
		{
			EventSenderControl control = new EventSenderControl();
			control.EventSender = this;
			return control;
		}

		string IManagedObject.Description
		{
			get { return String.Format("event sender \"{0}\"", name); }
		}

		string IManagedObject.TitleDescription
		{
			get { return String.Format("Event Sender \"{0}\"", name); }
		}

		bool IManagedObject.IsDeleteVisible
		{
			get { return true; }
		}

		bool IManagedObject.IsRenameVisible
		{
			get { return false; }
		}

		bool IManagedObject.IsPropertiesVisible
		{
			get { return false; }
		}

		/// <summary>
		/// Handlers are detached but left in eventHandlers; only the sender itself is removed from
		/// the addin's list.
		/// </summary>
		void IManagedObject.Delete()
		{
			foreach (ENPyEventHandler eventHandler in eventHandlers)
			{
				eventHandler.Dispose();
			}

			eventAddin.EventSenders.Remove(this);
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
	}
}
