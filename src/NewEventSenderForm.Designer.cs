using System;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	partial class NewEventSenderForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mOKButton;
		private System.Windows.Forms.Label assemblyLabel;
		private System.Windows.Forms.TextBox assemblyTextBox;
		private System.Windows.Forms.Label classLabel;
		private System.Windows.Forms.TextBox classTextBox;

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
			this.assemblyLabel = new System.Windows.Forms.Label();
			this.assemblyTextBox = new System.Windows.Forms.TextBox();
			this.classLabel = new System.Windows.Forms.Label();
			this.classTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mCancelButton
			// 
			this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Location = new System.Drawing.Point(305, 70);
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.Size = new System.Drawing.Size(80, 25);
			this.mCancelButton.TabIndex = 3;
			this.mCancelButton.Text = "Cancel";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mOKButton
			// 
			this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOKButton.Location = new System.Drawing.Point(219, 70);
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Size = new System.Drawing.Size(80, 25);
			this.mOKButton.TabIndex = 2;
			this.mOKButton.Text = "OK";
			this.mOKButton.UseVisualStyleBackColor = true;
			this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
			// 
			// assemblyLabel
			// 
			this.assemblyLabel.Location = new System.Drawing.Point(12, 15);
			this.assemblyLabel.Name = "assemblyLabel";
			this.assemblyLabel.Size = new System.Drawing.Size(60, 20);
			this.assemblyLabel.Text = "Assembly:";
			// 
			// assemblyTextBox
			// 
			this.assemblyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.assemblyTextBox.Location = new System.Drawing.Point(78, 12);
			this.assemblyTextBox.Name = "assemblyTextBox";
			this.assemblyTextBox.Size = new System.Drawing.Size(307, 20);
			this.assemblyTextBox.TabIndex = 0;
			// 
			// classLabel
			// 
			this.classLabel.Location = new System.Drawing.Point(12, 41);
			this.classLabel.Name = "classLabel";
			this.classLabel.Size = new System.Drawing.Size(60, 20);
			this.classLabel.Text = "Class:";
			// 
			// classTextBox
			// 
			this.classTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.classTextBox.Location = new System.Drawing.Point(78, 38);
			this.classTextBox.Name = "classTextBox";
			this.classTextBox.Size = new System.Drawing.Size(307, 20);
			this.classTextBox.TabIndex = 1;
			// 
			// NewEventSenderForm
			// 
			this.AcceptButton = this.mOKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.ClientSize = new System.Drawing.Size(397, 107);
			this.Controls.Add(this.classTextBox);
			this.Controls.Add(this.classLabel);
			this.Controls.Add(this.assemblyTextBox);
			this.Controls.Add(this.assemblyLabel);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mOKButton);
			this.MinimizeBox = false;
			this.Name = "NewEventSenderForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Event Sender";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
