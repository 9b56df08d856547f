using System.Drawing;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	/// <summary>
	/// The script editing box: multi-line, takes Enter and Tab, fixed-width font, both scroll bars, no word wrap.
	/// </summary>
	public class ScriptTextBox : TextBox
	{
		public ScriptTextBox()
		{
			this.Multiline = true;
			this.AcceptsReturn = true;
			this.AcceptsTab = true;
			this.Font = new Font(FontFamily.GenericMonospace, 9F);
			this.ScrollBars = ScrollBars.Both;
			this.WordWrap = false;
		}
	}
}
