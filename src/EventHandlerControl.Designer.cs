using System;
using System.Windows.Forms;
using LanveTec.ENPython;

namespace LanveTec.Controls
{
	partial class EventHandlerControl
	{
		private System.ComponentModel.IContainer components = null;
		private ScriptTextBox scriptTextBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.scriptTextBox = new LanveTec.ENPython.ScriptTextBox();
			this.SuspendLayout();
			// 
			// scriptTextBox
			// 
			this.scriptTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scriptTextBox.Location = new System.Drawing.Point(0, 0);
			this.scriptTextBox.Name = "scriptTextBox";
			this.scriptTextBox.Size = new System.Drawing.Size(340, 380);
			this.scriptTextBox.TabIndex = 0;
			// 
			// EventHandlerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.scriptTextBox);
			this.Name = "EventHandlerControl";
			this.Size = new System.Drawing.Size(340, 380);
			this.Validated += new System.EventHandler(this.EventHandlerControl_Validated);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
