using System;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	partial class ENPyInteractiveForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button mOKButton;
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ENPyInteractiveForm));
			this.mOKButton = new System.Windows.Forms.Button();
			this.scriptTextBox = new ScriptTextBox();
			this.SuspendLayout();
			// 
			// mOKButton
			// 
			this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOKButton.Location = new System.Drawing.Point(409, 565);
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Size = new System.Drawing.Size(80, 25);
			this.mOKButton.TabIndex = 0;
			this.mOKButton.Text = "Execute";
			this.mOKButton.UseVisualStyleBackColor = true;
			this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
			// 
			// scriptTextBox
			// 
			this.scriptTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scriptTextBox.Location = new System.Drawing.Point(-3, -1);
			this.scriptTextBox.Name = "scriptTextBox";
			this.scriptTextBox.Size = new System.Drawing.Size(506, 560);
			this.scriptTextBox.TabIndex = 1;
			// 
			// ENPyInteractiveForm
			// 
			this.AcceptButton = this.mOKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(501, 602);
			this.Controls.Add(this.scriptTextBox);
			this.Controls.Add(this.mOKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "ENPyInteractiveForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form1";
			this.ResumeLayout(false);
		}
        #endregion
    }
}
