/*
 * A fixed-size 360 by 160 white form, centred on screen with no control box or taskbar button,
 * showing a bold title over a loading message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// The splash window shown while the main window builds, when the SPLASH_WINDOW setting is on
	/// (Global Settings, "Show Splash Window").
	/// </summary>
	public class SplashWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblMessage;

		public SplashWindow()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.Navy;
			this.lblTitle.Location = new System.Drawing.Point(8, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(344, 56);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "SelvaTix";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 96);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(344, 40);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "2-D drafting\r\nLoading...";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SplashWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.Name = "SplashWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
