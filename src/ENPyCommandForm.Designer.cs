using System;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	partial class ENPyCommandForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mOKButton;
		private System.Windows.Forms.ListBox scriptsBox;
		private ENPython.ScriptTextBox scriptTextBox;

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
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mOKButton = new System.Windows.Forms.Button();
			this.scriptsBox = new System.Windows.Forms.ListBox();
			this.scriptTextBox = new LanveTec.ENPython.ScriptTextBox();
			this.SuspendLayout();
			// 
			// mCancelButton
			// 
			this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Location = new System.Drawing.Point(485, 438);
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.Size = new System.Drawing.Size(80, 25);
			this.mCancelButton.TabIndex = 9;
			this.mCancelButton.Text = "Cancel";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mOKButton
			// 
			this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOKButton.Location = new System.Drawing.Point(399, 438);
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Size = new System.Drawing.Size(80, 25);
			this.mOKButton.TabIndex = 8;
			this.mOKButton.Text = "OK";
			this.mOKButton.UseVisualStyleBackColor = true;
			this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
			// 
			// scriptsBox
			// 
			this.scriptsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.scriptsBox.FormattingEnabled = true;
			this.scriptsBox.Items.AddRange(new object[] {
            "Initialize",
            "GetIsEnabled",
            "GetIsVisible",
            "GetStyle",
            "LoadMenus",
            "MenuClicked",
            "Clicked"});
			this.scriptsBox.Location = new System.Drawing.Point(12, 12);
			this.scriptsBox.Name = "scriptsBox";
			this.scriptsBox.Size = new System.Drawing.Size(162, 420);
			this.scriptsBox.TabIndex = 10;
			this.scriptsBox.SelectedIndexChanged += new System.EventHandler(this.scriptsBox_SelectedIndexChanged);
			// 
			// scriptTextBox
			// 
			this.scriptTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scriptTextBox.Location = new System.Drawing.Point(181, 13);
			this.scriptTextBox.Name = "scriptTextBox";
			this.scriptTextBox.Size = new System.Drawing.Size(384, 419);
			this.scriptTextBox.TabIndex = 11;
			// 
			// ENPyCommandForm
			// 
			this.AcceptButton = this.mOKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.ClientSize = new System.Drawing.Size(577, 475);
			this.Controls.Add(this.scriptTextBox);
			this.Controls.Add(this.scriptsBox);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mOKButton);
			this.MinimizeBox = false;
			this.Name = "ENPyCommandForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ENPyCommandForm";
			this.Shown += new System.EventHandler(this.ENPyCommandForm_Shown);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
