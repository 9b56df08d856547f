// Stand-in for the host program's ENClient assembly, which can't be had here: the client connection and the
// interfaces through which the host calls its add-ins.
using System.Drawing;
using LanveTec.ENStandard;

namespace LanveTec.ENFramework.Client
{
	/// <summary>
	/// The client program's connection.
	/// </summary>
	public class ENCConnection : ENConnection
	{
		/// <summary>
		/// Gives the form the host's icon.
		/// </summary>
		public void InitializeFormControlIcon(System.Windows.Forms.Form form)
		{
			form.Icon = SystemIcons.Application;
		}
	}

	/// <summary>
	/// The host calls Properties when an administrator opens the add-in's properties; true when the
	/// configuration changed.
	/// </summary>
	public interface IENCConfigurableAddin
	{
		bool Properties();
	}

	/// <summary>
	/// A tool of the host's tool bar.
	/// </summary>
	public interface IENCommand
	{
		void GetIsEnabled(object sender, QuestionEventArgs e);
		void GetIsVisible(object sender, QuestionEventArgs e);
		void GetStyle(object sender, ToolGetTypeEventArgs e);
		void LoadMenus(object sender, ToolMenuLoadEventArgs e);
		void MenuClicked(object sender, ToolMenuItemClickedEventArgs e);
		void Clicked(object sender, ToolClickedEventArgs e);
	}

	public interface ICollectionView
	{
	}

	public interface ISectionSetView
	{
		ICollectionView ConnectionView { get; }
	}
}
