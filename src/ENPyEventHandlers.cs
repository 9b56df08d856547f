/*
 * A list of one sender's event handlers that the management UI edits through IManagedCollection.
 * Entries come from eventHandler XML elements, and each is bound while it is built. They also come
 * from the New dialog, which gives an unbound handler with only an event name and an empty script.
 * ContainsName does a linear scan by event name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using LanveTec.ENFramework.Client;
using LanveTec.Controls;

namespace LanveTec.ENPython
{
	class ENPyEventHandlers : List<ENPyEventHandler>, IManagedCollection
	{
		ENPyEventSender eventSender;

		internal ENPyEventHandlers(ENPyEventSender eventSender)
		{
			this.eventSender = eventSender;
		}

		internal ENPyEventHandlers(ENPyEventSender eventSender, XmlNodeList nodes)
		{
			this.eventSender = eventSender;

			// Each node is cast to XmlElement, so a node of another kind in the list throws
			// InvalidCastException.
			foreach (XmlElement node in nodes)
			{
				base.Add(new ENPyEventHandler(eventSender, node));
			}
		}

		internal bool ContainsName (string name)
		{
			foreach (ENPyEventHandler handler in this)
			{
				if (handler.Name == name)
				{
					return true;
				}
			}

			
			return false;
		}

		#region IManagedCollection Members

		IManagedObject IManagedCollection.Add()
		{
			using (NewEventHandlerForm form = new NewEventHandlerForm())
			{
				// Clears the application-wide wait cursor so the modal dialog does not show as
				// busy.
				Application.UseWaitCursor = false;

				((ENCConnection)(eventSender.EventAddin.Host.Connection)).InitializeFormControlIcon(form);

				form.Initialize(eventSender);

				// Cancel adds nothing and returns null. A new handler has no script, so nothing is
				// attached until ScriptText is set.
				if (form.ShowDialog() == DialogResult.OK)
				{
					ENPyEventHandler eventHandler = new ENPyEventHandler(eventSender);
					eventHandler.Name = form.EventName;
					base.Add(eventHandler);
					return eventHandler;
				}
				else
				{
					return null;
				}
			}
		}

		string IManagedCollection.Name
		{
			get { return "Event Handlers"; }
		}

		string IManagedCollection.SingularName
		{
			get { return "Event Handler"; }
		}

		bool IManagedCollection.IsNewVisible
		{
			get { return true; }
		}

		bool IManagedCollection.IsSorted
		{
			get { return true; }
		}

		#endregion
	}
}
