// Stand-in for the host program's ENStandard assembly, which can't be had here: the tool event arguments that
// the host passes to a command.
using System;
using System.Collections.Generic;

namespace LanveTec.ENStandard
{
	/// <summary>
	/// The host sets the default answer before asking.
	/// </summary>
	public class QuestionEventArgs : EventArgs
	{
		public QuestionEventArgs(bool answer)
		{
			Answer = answer;
		}

		public bool Answer { get; set; }
	}

	public enum ToolType
	{
		Button,
		DropDown
	}

	public class ToolGetTypeEventArgs : EventArgs
	{
		public ToolType Type { get; set; }
	}

	public class ToolMenuLoadEventArgs : EventArgs
	{
		public ToolMenuLoadEventArgs()
		{
			Items = new List<string>();
		}

		/// <summary>
		/// The texts of the drop-down's menu items.
		/// </summary>
		public List<string> Items { get; private set; }
	}

	public class ToolMenuItemClickedEventArgs : EventArgs
	{
		public ToolMenuItemClickedEventArgs(string text)
		{
			Text = text;
		}

		public string Text { get; private set; }
	}

	public class ToolClickedEventArgs : EventArgs
	{
	}
}
