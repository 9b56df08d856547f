using System;
using System.Windows.Forms;

namespace LanveTec.ENPython
{
	partial class NewEventHandlerForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mOKButton;
		private System.Windows.Forms.ListBox eventsBox;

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
			this.eventsBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// mCancelButton
			// 
			this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Location = new System.Drawing.Point(185, 318);
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.Size = new System.Drawing.Size(80, 25);
			this.mCancelButton.TabIndex = 2;
			this.mCancelButton.Text = "Cancel";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mOKButton
			// 
			this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mOKButton.Location = new System.Drawing.Point(99, 318);
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Size = new System.Drawing.Size(80, 25);
			this.mOKButton.TabIndex = 1;
			this.mOKButton.Text = "OK";
			this.mOKButton.UseVisualStyleBackColor = true;
			this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
			// 
			// eventsBox
			// 
			this.eventsBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.eventsBox.FormattingEnabled = true;
			this.eventsBox.Location = new System.Drawing.Point(12, 12);
			this.eventsBox.Name = "eventsBox";
			this.eventsBox.Size = new System.Drawing.Size(253, 290);
			this.eventsBox.Sorted = true;
			this.eventsBox.TabIndex = 0;
			// 
			// NewEventHandlerForm
			// 
			this.AcceptButton = this.mOKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.ClientSize = new System.Drawing.Size(277, 355);
			this.Controls.Add(this.eventsBox);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mOKButton);
			this.MinimizeBox = false;
			this.Name = "NewEventHandlerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Event Handler";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
