// Stand-in for the host program's ENFramework assembly, which can't be had here: only the members that the
// add-ins and the example host call.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace LanveTec.ENFramework
{
	/// <summary>
	/// What the host hands each add-in it creates.
	/// </summary>
	public interface IAddinHost
	{
		string Name { get; }
		ENConnection Connection { get; }
		ENContainer Container { get; }
	}

	/// <summary>
	/// The host's own IAddinHost.
	/// </summary>
	public class AddinHost : IAddinHost
	{
		public AddinHost(string name, ENConnection connection, ENContainer container)
		{
			Name = name;
			Connection = connection;
			Container = container;
		}

		public string Name { get; private set; }

		public ENConnection Connection { get; private set; }

		public ENContainer Container { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}

	public interface IENAddin
	{
		IAddinHost Host { get; }
	}

	public enum DescriptionUsages
	{
		Message,
		Title
	}

	public class ENAddin : IENAddin
	{
		public ENAddin(IAddinHost host)
		{
			Host = host;
		}

		public IAddinHost Host { get; private set; }

		public string Description(DescriptionUsages usage)
		{
			return String.Format(usage == DescriptionUsages.Title ? "Add-in \"{0}\"" : "add-in \"{0}\"", Host.Name);
		}
	}

	/// <summary>
	/// An add-in configured by one XML element, which the host stores once Saved is false.
	/// </summary>
	public abstract class XmlConfigAddin : ENAddin
	{
		protected XmlConfigAddin(IAddinHost host) : base(host)
		{
			ConfigXmlElement = new XmlDocument().CreateElement(NodeName);
			Saved = true;
		}

		protected XmlConfigAddin(IAddinHost host, XmlElement contents) : base(host)
		{
			ConfigXmlElement = contents;
			Saved = true;
		}

		public XmlElement ConfigXmlElement { get; set; }

		public bool Saved { get; set; }

		protected abstract string NodeName { get; }

		protected abstract void UpdateMembers(XmlElement contents);

		public abstract XmlElement AppendData(XmlElement rootNode, string depth);

		/// <summary>
		/// The host hands the add-in a new configuration.
		/// </summary>
		public void UpdateConfiguration(XmlElement contents)
		{
			UpdateMembers(contents);
			ConfigXmlElement = contents;
		}
	}

	/// <summary>
	/// A named object whose named children are what a path reaches.
	/// </summary>
	public class ENContainer
	{
		public ENContainer(string name)
		{
			Name = name;
			Children = new Dictionary<string, object>();
		}

		public string Name { get; private set; }

		public IDictionary<string, object> Children { get; private set; }

		public string Description()
		{
			return String.Format("container \"{0}\"", Name);
		}
	}

	public class ENConnection
	{
		/// <summary>
		/// Each element of the path names the next child in its name attribute, its first child element
		/// going one level deeper; a name not found gives null.
		/// </summary>
		public object Resolve(XmlElement path, ENContainer container)
		{
			object found = container;
			for (XmlElement element = path; element != null; element = (XmlElement)element.SelectSingleNode("*"))
			{
				ENContainer parent = found as ENContainer;
				if (parent == null || !parent.Children.TryGetValue(element.GetAttribute("name"), out found))
				{
					return null;
				}
			}
			return found;
		}
	}

	public class FrameworkException : Exception
	{
		private FrameworkException(string message, Exception inner) : base(message, inner)
		{
		}

		public static FrameworkException Propagate(string message, Exception inner)
		{
			return new FrameworkException(message, inner);
		}
	}

	public static class ErrorReport
	{
		/// <summary>
		/// The host's error log is standard error here.
		/// </summary>
		public static void Write(Exception exception, string title, ENConnection connection)
		{
			Console.Error.WriteLine("{0}: {1}", title, exception);
		}

		public static void Show(Exception exception, string caption, ENConnection connection)
		{
			MessageBox.Show(exception.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static DialogResult Show(Exception exception, string message, string caption, MessageBoxButtons buttons, ENConnection connection)
		{
			return MessageBox.Show(message + ": " + exception.Message, caption, buttons, MessageBoxIcon.Error);
		}
	}
}
