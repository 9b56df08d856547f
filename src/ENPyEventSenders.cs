/*
 * The top-level list of event senders, loaded from eventSender elements and written back in list
 * order through each sender's AppendData. New senders come from a dialog that supplies an assembly
 * and a class name. Each is named after the class name's last dot-separated segment and starts
 * with an empty path and no handlers. ContainsName is a linear scan by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using LanveTec.ENFramework;
using LanveTec.ENFramework.Client;
using LanveTec.Controls;

namespace LanveTec.ENPython
{
	class ENPyEventSenders : List<ENPyEventSender>, IManagedCollection
	{
		ENPyEventAddin eventAddin;

		internal ENPyEventSenders(ENPyEventAddin eventAddin, XmlNodeList nodes)
		{
			this.eventAddin = eventAddin;

			foreach (XmlElement node in nodes)
			{
				base.Add(new ENPyEventSender(eventAddin, node));
			}
		}

		internal void AppendData(XmlElement rootObject)
		{
			foreach (ENPyEventSender eventSender in this)
			{
				eventSender.AppendData(rootObject);
			}
		}

		internal bool ContainsName(string name)
		{
			foreach (ENPyEventSender sender in this)
			{
				if (sender.Name == name)
				{
					return true;
				}
			}


			return false;
		}

		/// <summary>
		/// For example "A.B.Widget" gives "Widget"; a name without dots comes back unchanged, and
		/// an empty string gives an empty string.
		/// </summary>
		internal static string SenderName(string className)
		{
			string[] segments = className.Split(new char[] { '.' });
			return segments[segments.Length - 1];
		}

		#region IManagedCollection Members

		IManagedObject IManagedCollection.Add()
		{
			using (NewEventSenderForm form = new NewEventSenderForm())
			{
				Application.UseWaitCursor = false;

				((ENCConnection)(eventAddin.Host.Connection)).InitializeFormControlIcon(form);

				form.EventAddin = eventAddin;

				// Cancel adds nothing and returns null.
				if (form.ShowDialog() == DialogResult.OK)
				{
					// With an empty path, this sender resolves to the host container itself.
					ENPyEventSender sender = new ENPyEventSender(eventAddin);
					sender.AssemblyName = form.AssemblyName;
					sender.ClassName = form.ClassName;

					sender.Name = SenderName(sender.ClassName);

					base.Add(sender);
					return sender;
				}
				else
				{
					return null;
				}
			}
		}

		string IManagedCollection.Name
		{
			get { return "Event Senders"; }
		}

		string IManagedCollection.SingularName
		{
			get { return "Event Sender"; }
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
