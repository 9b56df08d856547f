using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LanveTec.ENFramework;
using Xunit;

// The dialogs share one message loop and the Python engine is shared too.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanveTec.ENPython.Tests
{
	/// <summary>
	/// The host's part: a container holding the text boxes "Notes" and "Other", and the user's part in the dialogs.
	/// </summary>
	public class TestHost
	{
		protected TextBox notes = new TextBox();
		protected TextBox other = new TextBox();
		protected ENContainer container = new ENContainer("Window");

		public TestHost()
		{
			container.Children.Add("Notes", notes);
			container.Children.Add("Other", other);
		}

		protected IAddinHost Host(ENConnection connection)
		{
			return new AddinHost("Test", connection, container);
		}

		protected static XmlElement Xml(string text)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(text);
			return document.DocumentElement;
		}

		/// <summary>
		/// Returns what the call writes to the error report.
		/// </summary>
		protected static string ErrorReport(Action call)
		{
			TextWriter standardError = Console.Error;
			StringWriter report = new StringWriter();
			Console.SetError(report);
			try
			{
				call();
			}
			finally
			{
				Console.SetError(standardError);
			}
			return report.ToString();
		}

		private static Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
		private static HashSet<Form> formsInStep = new HashSet<Form>();

		static TestHost()
		{
			Application.Idle += delegate {
				Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
				if (steps.Count > 0 && form != null && form.Visible && steps.Peek().Key.IsInstanceOfType(form) && formsInStep.Add(form))
				{
					try
					{
						steps.Dequeue().Value(form);
					}
					finally
					{
						formsInStep.Remove(form);
					}
				}
			};
		}

		/// <summary>
		/// Each step runs on the newest open form once it is shown and is of the step's type, and not while an
		/// earlier step on that form waits for a dialog it opened.
		/// </summary>
		protected static void User<TForm>(Action<TForm> step) where TForm : Form
		{
			steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(TForm), form => step((TForm)form)));
		}

		/// <summary>
		/// Runs a call that shows dialogs, and checks that the user did every step.
		/// </summary>
		protected static T WithUser<T>(Func<T> call)
		{
			try
			{
				T result = call();
				Assert.Empty(steps);
				return result;
			}
			finally
			{
				steps.Clear();
			}
		}

		protected static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}
	}
}
