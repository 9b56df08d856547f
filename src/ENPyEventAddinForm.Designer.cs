using System;
using System.Windows.Forms;
using LanveTec.ENFramework.Client;
using LanveTec.Controls;
using LanveTec.ENFramework;

namespace LanveTec.ENPython
{
	public partial class ENPyEventAddinForm : Form
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mOKButton = new System.Windows.Forms.Button();
			this.mContainerObjectCtl = new LanveTec.Controls.ContainerObjectControl();
			this.SuspendLayout();
			// 
			// mCancelButton
			// 
			this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mCancelButton.CausesValidation = false;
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
			this.mOKButton.CausesValidation = false;
			this.mOKButton.Location = new System.Drawing.Point(399, 438);
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Size = new System.Drawing.Size(80, 25);
			this.mOKButton.TabIndex = 8;
			this.mOKButton.Text = "OK";
			this.mOKButton.UseVisualStyleBackColor = true;
			this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
			// 
			// mContainerObjectCtl
			// 
			this.mContainerObjectCtl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.mContainerObjectCtl.Location = new System.Drawing.Point(12, 12);
			this.mContainerObjectCtl.Name = "mContainerObjectCtl";
			this.mContainerObjectCtl.Size = new System.Drawing.Size(553, 420);
			this.mContainerObjectCtl.TabIndex = 10;
			// 
			// ENPyEventAddinForm
			// 
			this.AcceptButton = this.mOKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.ClientSize = new System.Drawing.Size(577, 475);
			this.Controls.Add(this.mContainerObjectCtl);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mOKButton);
			this.MinimizeBox = false;
			this.Name = "ENPyEventAddinForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ENPyAddinForm";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mOKButton;
		private LanveTec.Controls.ContainerObjectControl mContainerObjectCtl;
	}
}
