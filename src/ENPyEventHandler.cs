/*
 * Binds a Python script to one named event on the object its event sender resolves, and stores it
 * as an eventHandler element with the event name as an attribute and the script as CDATA. The
 * engine compiles the script into a delegate of the event's handler type, which is attached by
 * reflection. Any earlier delegate is detached first, so setting ScriptText rebinds at once. When
 * the sender resolves to null nothing is attached, and UpdateEventHandler can retry later. Compile
 * failures are rethrown under an ENCConnection and written to the error report otherwise.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using IronPython.Hosting;
using IronPython.Runtime.Exceptions;

using LanveTec.ENFramework;
using LanveTec.ENFramework.Client;
using LanveTec.ENStandard;
using LanveTec.Controls;

namespace LanveTec.ENPython
{
	public class ENPyEventHandler : IManagedObject, ScriptTextContainer, IDisposable
	{
		ENPyEventSender eventSender;
		string scriptText;
		string name;
		/// <summary>
		/// The delegate now attached to the event, or null; RemoveEventHandler needs this exact
		/// instance to detach it.
		/// </summary>
		Delegate eventDelegate;

		internal ENPyEventHandler(ENPyEventSender eventSender)
		{
			this.eventSender = eventSender;
			scriptText = "";
			name = "";
		}

		internal ENPyEventHandler(ENPyEventSender eventSender, XmlElement initialData)
		{
			this.eventSender = eventSender;
			name = initialData.GetAttribute("name");

			// Only the first CDATA child is taken as the script.
			foreach (XmlNode node in initialData.ChildNodes)
			{
				if (node is XmlCDataSection)
				{
					scriptText = (node as XmlCDataSection).Data;
					break;
				}
			}

			ApplyEventHandler();
		}

		void ApplyEventHandler()
		{
			// Sender is null when the resolved object is not of the configured class, and then
			// nothing is bound. It can also throw when the path does not resolve, and that
			// exception leaves this method, because this call sits outside the try.
			object sender = eventSender.Sender;

			if (sender == null)
			{
				return;
			}

			EventInfo eventInfo = sender.GetType().GetEvent(name);

			// Detaching before rebinding keeps at most one delegate from this handler on the
			// event.
			if (eventDelegate != null)
			{
				eventInfo.RemoveEventHandler(sender, eventDelegate);
				eventDelegate = null;
			}

			// An empty script leaves the event unbound.
			if (scriptText.Length > 0)
			{
				try
				{
					EngineModule engineModule = eventSender.EventAddin.EngineModule;

					Type[] types = { eventInfo.EventHandlerType };
					string[] argNames = { "sender", "e" };
					object[] args = { ScriptText, argNames, engineModule };

					// The engine method is found by reflection: the CreateMethod overload with
					// three parameters whose third has the module's type. It is made generic over
					// the event's delegate type, so the script body becomes a method taking sender
					// and e that the event accepts. When no overload matches, nothing is attached.
					foreach (MethodInfo method in ENPyEventAddin.Engine.GetType().GetMethods())
					{
						if (method.Name == "CreateMethod" &&
							method.GetParameters().Length == 3 && 
							method.GetParameters()[2].ParameterType == engineModule.GetType())
						{
							eventDelegate = (Delegate)method.MakeGenericMethod(types).Invoke(ENPyEventAddin.Engine, args);
							eventInfo.AddEventHandler(sender, eventDelegate);
							break;
						}
					}
				}
				catch (TargetInvocationException ex)
				{
					// Invoke wraps the engine's exception, so a syntax error arrives as the inner
					// exception and gets a message with its line and column.
					if (ex.InnerException is PythonSyntaxErrorException)
					{
						PythonSyntaxErrorException syntaxException = (PythonSyntaxErrorException)ex.InnerException;
						Exception error = FrameworkException.Propagate(
							String.Format("line {0}, column {1}: {2}", syntaxException.Line, syntaxException.Column, syntaxException.Message),
							syntaxException);

						// Under an ENCConnection, throw; rethrows the original
						// TargetInvocationException and not the formatted error, which is used
						// only for the report.
						if (eventSender.EventAddin.Host.Connection is ENCConnection)
						{
							throw;
						}

						ENFramework.ErrorReport.Write(error, "Error Adding Python Event Handler",
							eventSender.EventAddin.Host.Connection);

					}
					else
					{
						if (eventSender.EventAddin.Host.Connection is ENCConnection)
						{
							throw;
						}

						ENFramework.ErrorReport.Write(ex, "Error Adding Python Event Handler",
							eventSender.EventAddin.Host.Connection);
					}
				}
				catch (Exception ex)
				{
					if (eventSender.EventAddin.Host.Connection is ENCConnection)
					{
						throw;
					}

					ENFramework.ErrorReport.Write(ex, "Error Adding Python Event Handler",
						eventSender.EventAddin.Host.Connection);
				}
			}
		}

		/// <summary>
		/// Binds only when nothing is attached, for example once the sender has become resolvable;
		/// a handler already attached is left alone.
		/// </summary>
		internal void UpdateEventHandler()
		{
			if (eventDelegate == null)
			{
				ApplyEventHandler();
			}
		}

		public string ScriptText
		{
			get { return scriptText; }

			set
			{
				scriptText = value;
				ApplyEventHandler();
			}
		}

		internal string Name
		{
			get { return name; }
			set { name = value; }
		}

		public override string ToString()
		{
			return name;
		}

		internal void AppendData(XmlElement rootObject)
		{
			XmlElement eventHandlerElement = (XmlElement)rootObject.AppendChild(rootObject.OwnerDocument.CreateElement("eventHandler"));
			eventHandlerElement.SetAttribute("name", name);

			XmlCDataSection cdata = rootObject.OwnerDocument.CreateCDataSection(scriptText);
			eventHandlerElement.AppendChild(cdata);
		}

		#region IManagedObject Members

		UserControl IManagedObject.CreateControl()
		{
			EventHandlerControl control = new EventHandlerControl();
			control.ScriptTextContainer = this;
			return control;
		}

		string IManagedObject.Description
		{
			get { return String.Format("event handler \"{0}\"", name); }
		}

		string IManagedObject.TitleDescription
		{
			get { return String.Format("Event Handler \"{0}\"", name); }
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
		/// The delegate is detached before the handler leaves the sender's list.
		/// </summary>
		void IManagedObject.Delete()
		{
			Dispose();
			eventSender.EventHandlers.Remove(this);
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

		public void Dispose()
		{
			RemoveEventHandler();
		}

		/// <summary>
		/// Failures while detaching are swallowed and the reference is cleared anyway, so repeated
		/// Dispose calls do nothing more.
		/// </summary>
		internal void RemoveEventHandler()
		{
			try
			{
				if (eventDelegate != null)
				{
					object sender = eventSender.Sender;
					EventInfo eventInfo = sender.GetType().GetEvent(name);
					eventInfo.RemoveEventHandler(sender, eventDelegate);
				}
			}
			catch (Exception) { }

			eventDelegate = null;
		}

		#endregion
	}
}
