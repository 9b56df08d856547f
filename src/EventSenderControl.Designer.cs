using System;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	partial class EventSenderControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label assemblyLabel;
		private System.Windows.Forms.TextBox assemblyTextBox;
		private System.Windows.Forms.Label classLabel;
		private System.Windows.Forms.TextBox classTextBox;
		private System.Windows.Forms.Label pathLabel;
		private ScriptTextBox pathTextBox;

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
			this.assemblyLabel = new System.Windows.Forms.Label();
			this.assemblyTextBox = new System.Windows.Forms.TextBox();
			this.classLabel = new System.Windows.Forms.Label();
			this.classTextBox = new System.Windows.Forms.TextBox();
			this.pathLabel = new System.Windows.Forms.Label();
			this.pathTextBox = new LanveTec.ENPython.ScriptTextBox();
			this.SuspendLayout();
			// 
			// assemblyLabel
			// 
			this.assemblyLabel.Location = new System.Drawing.Point(0, 3);
			this.assemblyLabel.Name = "assemblyLabel";
			this.assemblyLabel.Size = new System.Drawing.Size(60, 20);
			this.assemblyLabel.Text = "Assembly:";
			// 
			// assemblyTextBox
			// 
			this.assemblyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.assemblyTextBox.Location = new System.Drawing.Point(66, 0);
			this.assemblyTextBox.Name = "assemblyTextBox";
			this.assemblyTextBox.ReadOnly = true;
			this.assemblyTextBox.Size = new System.Drawing.Size(274, 20);
			this.assemblyTextBox.TabIndex = 1;
			// 
			// classLabel
			// 
			this.classLabel.Location = new System.Drawing.Point(0, 29);
			this.classLabel.Name = "classLabel";
			this.classLabel.Size = new System.Drawing.Size(60, 20);
			this.classLabel.Text = "Class:";
			// 
			// classTextBox
			// 
			this.classTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.classTextBox.Location = new System.Drawing.Point(66, 26);
			this.classTextBox.Name = "classTextBox";
			this.classTextBox.ReadOnly = true;
			this.classTextBox.Size = new System.Drawing.Size(274, 20);
			this.classTextBox.TabIndex = 2;
			// 
			// pathLabel
			// 
			this.pathLabel.Location = new System.Drawing.Point(0, 55);
			this.pathLabel.Name = "pathLabel";
			this.pathLabel.Size = new System.Drawing.Size(60, 20);
			this.pathLabel.Text = "Path:";
			// 
			// pathTextBox
			// 
			this.pathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pathTextBox.Location = new System.Drawing.Point(66, 52);
			this.pathTextBox.Name = "pathTextBox";
			this.pathTextBox.Size = new System.Drawing.Size(274, 328);
			this.pathTextBox.TabIndex = 0;
			// 
			// EventSenderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pathTextBox);
			this.Controls.Add(this.pathLabel);
			this.Controls.Add(this.classTextBox);
			this.Controls.Add(this.classLabel);
			this.Controls.Add(this.assemblyTextBox);
			this.Controls.Add(this.assemblyLabel);
			this.Name = "EventSenderControl";
			this.Size = new System.Drawing.Size(340, 380);
			this.Validated += new System.EventHandler(this.EventSenderControl_Validated);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
